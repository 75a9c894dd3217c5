// Stand-in for NGUI's UIInput: a text field. Its value is kept (shown on its label, if any); typing into it
// through the screen device (Touchscreen, "name=text") sets the value and submits it, running onSubmit.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public static UIInput current;

    public UILabel label;
    public int characterLimit;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] string mValue = "";

    public string value
    {
        get { return mValue; }
        set
        {
            var text = value ?? "";
            if (characterLimit > 0 && text.Length > characterLimit) text = text.Substring(0, characterLimit);
            if (mValue == text) return;
            mValue = text;
            if (label != null) label.text = text;
            var previous = current;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = previous; }
        }
    }

    /// <summary>Ends the typing: runs onSubmit with current set.</summary>
    public void Submit()
    {
        var previous = current;
        current = this;
        try { EventDelegate.Execute(onSubmit); }
        finally { current = previous; }
    }
}
