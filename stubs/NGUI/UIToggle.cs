// Stand-in for NGUI's UIToggle: a check box or, with a group number, one of a set of radio buttons. A tap
// (Touchscreen) turns it on (a lone check box flips); each change of value runs onChange, with current set.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    static readonly List<UIToggle> list = new List<UIToggle>();
    public static UIToggle current;

    /// <summary>Toggles with the same non-zero group are radio buttons: one of them is on.</summary>
    public int group;
    public bool startsActive;
    public bool optionCanBeNone;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    bool mIsActive;
    bool mStarted;

    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set
        {
            if (!mStarted) { startsActive = value; return; }
            if (group == 0 || value || optionCanBeNone) Set(value);
        }
    }

    void Awake() { list.Add(this); }
    void OnDestroy() { list.Remove(this); }

    /// <summary>Takes the starting value, running onChange as NGUI does.</summary>
    void Start()
    {
        if (mStarted) return;
        mStarted = true;
        mIsActive = !startsActive;
        Set(startsActive);
    }

    void OnClick()
    {
        if (!enabled) return;
        value = !value;
    }

    void Set(bool state)
    {
        if (mIsActive == state) return;
        if (state && group != 0)
        {
            foreach (var other in list.ToArray())
                if (other != this && other != null && other.group == group && other.mIsActive) other.Set(false);
        }
        mIsActive = state;
        var previous = current;
        current = this;
        try { EventDelegate.Execute(onChange); }
        finally { current = previous; }
    }
}
