using System;

/// <summary>
/// The game's events: each Update... method raises its On... event to the listeners.
/// </summary>
public partial class EventGenerator
{
    private static EventGenerator _instance;
    public static EventGenerator instance
    {
        get { return _instance ?? (_instance = new EventGenerator()); }
    }

    public event Action OnUpdateLanguage;

    public void UpdateLanguage()
    {
        if (OnUpdateLanguage != null)
            OnUpdateLanguage();
    }
}
