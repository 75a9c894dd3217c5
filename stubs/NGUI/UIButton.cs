// Stand-in for NGUI's UIButton: a tappable widget. A tap (Touchscreen) sends OnClick, which runs the onClick
// handlers while the button is enabled. titleText, this fork's member, is the text of the button's label.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();
    [SerializeField] bool mIsEnabled = true;
    [SerializeField] UILabel mTitleLabel;

    /// <summary>Whether taps reach the handlers.</summary>
    public bool isEnabled { get { return mIsEnabled && enabled; } set { mIsEnabled = value; } }

    /// <summary>The button's label: the one it was given, else the first label under it.</summary>
    public UILabel titleLabel { get { return mTitleLabel != null ? mTitleLabel : GetComponentInChildren<UILabel>(true); } }

    public string titleText
    {
        get { var label = titleLabel; return label != null ? label.text : string.Empty; }
        set { var label = titleLabel; if (label != null) label.text = value; }
    }

    void OnClick()
    {
        if (current != null || !isEnabled) return;
        current = this;
        try { EventDelegate.Execute(onClick); }
        finally { current = null; }
    }
}
