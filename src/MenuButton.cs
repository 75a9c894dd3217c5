/// <summary>
/// A menu's button (the lobby's entry icons): a SpriteOnOff whose state shows whether the menu can be
/// entered, with its title as the label.
/// </summary>
public class MenuButton : SpriteOnOff
{
}
