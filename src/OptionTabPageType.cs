public enum OptionTabPageType : int
{
	General = 0,
	Notification,
	Voice,
	Misc,
    /// <summary>
    /// Max is 4, the number of tabs before it.
    /// </summary>
    Max,
}
