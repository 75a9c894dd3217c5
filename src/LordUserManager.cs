using UnityEngine;

/// <summary>
/// Holds the player's lord: its data (lordData). Found in the scene, or created there on first use
/// and kept across scene loads.
/// </summary>
public class LordUserManager : MonoBehaviour
{
	private static LordUserManager _instance;

	public static LordUserManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(LordUserManager)) as LordUserManager;
				if (_instance == null)
				{
					GameObject managerObject = new GameObject("LordUserManager");
					_instance = managerObject.AddComponent<LordUserManager>();
					DontDestroyOnLoad(managerObject);
				}
			}
			return _instance;
		}
	}

	private readonly LordData _lordData = new LordData();

	/// <summary>
	/// The player's own lord; the same object for the whole session.
	/// </summary>
	public LordData lordData { get { return _lordData; } }
}
