/// <summary>
/// The tutorial steps go to the server as CLEAR_TUTORIAL.
/// </summary>
public partial class TutorialManager
{
	static TutorialManager()
	{
		_sendStep = (tutorial, instanceID, potentialID) => NetworkManager.instance.SendTutorialStep(tutorial, instanceID, potentialID);
	}
}
