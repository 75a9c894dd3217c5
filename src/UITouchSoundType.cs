using UnityEngine;

// UI 터치 사운드 타입
public enum UITouchSoundType
{
    /// <summary>
    /// Values start at 0 and count up, so a new sound belongs at the end to keep existing numbers.
    /// </summary>
    ButtonOK = 0
    , ButtonCancel
    , Popup
}
