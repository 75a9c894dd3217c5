/// <summary>
/// What EventGenerator.UpdateGUI asks of the interface: Create builds the named window (hidden, ready to
/// open); the others are announcements that the screens listening for them act on.
/// </summary>
public enum GUIEventType
{
	Create,
	UpdateShopList,
	EnablePatchGUI,
}
