using System.Collections.Generic;

/// <summary>
/// Holds packets back: while every packet is locked (isAllPacketLock) or a named lock is held, NetworkManager
/// sends nothing. The requests posted while the login burst is queued (isProceedToLogin) are counted in
/// loginRequestCount for NetworkContentHelper.ProcessLogin.
/// </summary>
public class PacketLockManager
{
	private static PacketLockManager _instance;

	public static PacketLockManager instance
	{
		get
		{
			if (_instance == null)
				_instance = new PacketLockManager();
			return _instance;
		}
	}

	private readonly HashSet<string> locks = new HashSet<string>();

	public bool isAllPacketLock;
	public bool isProceedToLogin;
	/// <summary>How long a reply may take before the wait image shows.</summary>
	public float waitingServerTime;
	public bool isShowServerWaitImage { get; private set; }
	public int loginRequestCount { get; set; }

	public bool IsLock(string cmd)
	{
		return isAllPacketLock || locks.Count > 0;
	}

	public void Lock(string name)
	{
		locks.Add(name);
	}

	public void Unlock(string name, ErrorCodes result)
	{
		locks.Remove(name);
	}

	public void ShowServerWaitImage(bool show)
	{
		isShowServerWaitImage = show;
	}
}
