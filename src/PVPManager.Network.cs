public partial class PVPManager
{
	/// <summary>
	/// The combat power that the dimension break matches against (the PVP team's); a new value is
	/// saved on the server.
	/// </summary>
	public int dimensionBreakMatchingCP { get; private set; }

	public void SetDimensionBreakMatchingCP(int teamCP)
	{
		if (dimensionBreakMatchingCP == teamCP)
			return;
		dimensionBreakMatchingCP = teamCP;
		NetworkManager.instance.SendDimensionBreakMatchingPP(teamCP);
	}

	public void OnStartGameCompleted()
	{
		GUIManager.instance.dungeonGUIManager.OnStartGameCompleted();
	}
}
