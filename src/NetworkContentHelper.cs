/// <summary>
/// The steps that several replies finish together: the login burst (ProcessLogin, once per reply) and
/// putting on the equipment the inventory says is worn.
/// </summary>
public class NetworkContentHelper
{
	private int loginReplyCount;

	/// <summary>
	/// Counts one reply of the login burst; when every request the burst sent has been answered, the packet
	/// lock is lifted, the lobby opens, the mail counts are asked for and the chat connects.
	/// </summary>
	public void ProcessLogin()
	{
		PacketLockManager locks = PacketLockManager.instance;
		if (locks.loginRequestCount == 0)
			return;

		loginReplyCount++;
		if (locks.isProceedToLogin || loginReplyCount < locks.loginRequestCount)
			return;

		loginReplyCount = 0;
		locks.loginRequestCount = 0;
		locks.isAllPacketLock = false;
		GUIManager.instance.OpenWindow(WindowType.MainLobby);
		NetworkManager.instance.SendGetMailInfoOnLogin();
		NetworkManager.instance.ChattingConnect();
	}

	public void ProcessPutonAllEquipment()
	{
		foreach (InventoryEquipmentData equipment in InventoryEquipmentManager.instance.items)
		{
			if (equipment.isWeared() == false)
				continue;

			InventoryCreatureData owner = InventoryCreatureManager.instance.GetItem(equipment.creatureInstanceID);
			if (owner != null)
				owner.SetEquipment(equipment.instanceId, false);
		}
	}
}
