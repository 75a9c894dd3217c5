/// <summary>
/// Popup kinds to open, None at 255, and popup purposes, Tutorial and ShopRecommend.
/// </summary>
public enum OpenMessageBoxType : byte
{
    NormalPopupGUI = 0,
    CompletedPopupGUI,
    CountPopupGUI,

    None = 255,
}

public enum OpenPopupType : int
{
    Tutorial = 0,
    ShopRecommend = 1,
}
