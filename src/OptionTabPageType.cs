public enum OptionTabPageType : int
{
	General = 0,
	Notification,
	Voice,
	Misc,
	Support,
    /// <summary>
    /// Max is 5, the number of tabs before it.
    /// </summary>
    Max,
}
