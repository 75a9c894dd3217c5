/*
 * Support tab of the options screen. Buttons and labels are matched to ButtonOrder by list
 * position, and each button opens a support, terms, privacy or tips URL. Awake fills the labels
 * with localized text and shows the version and player id. OnEnable attaches one click delegate
 * per button and records it in onClicks, and OnDisable removes those recorded delegates.
 */
using UnityEngine;
using System.Collections.Generic;

public class OptionSupportTabPage : OptionSubTabPage
{
    /// <summary>
    /// Values equal the list indexes into buttons and labels, because both loops walk the enum
    /// values in order alongside a counter.
    /// </summary>
    private enum ButtonOrder
    {
        CustomerService = 0,
        TermsOfService = 1,
        Privacy = 2,
        UsefulTips = 3
    }

    [SerializeField] private List<GameObject> buttons;
    [SerializeField] private List<UILabel> labels;
    [SerializeField] private UILabel version;
    [SerializeField] private UILabel playerId;

    private Dictionary<GameObject, UIEventListener.VoidDelegate> onClicks = new Dictionary<GameObject, UIEventListener.VoidDelegate>();

    /// <summary>
    /// The URLs are read once, when this page object is constructed.
    /// </summary>
    private Dictionary<ButtonOrder, string> urls = new Dictionary<ButtonOrder, string>()
    {
        { ButtonOrder.CustomerService, IXMERO.Util.Settings.GetSupportUrl() },
        { ButtonOrder.TermsOfService, IXMERO.Util.Settings.GetTermsUrl() },
        { ButtonOrder.Privacy, IXMERO.Util.Settings.GetPrivacyUrl() },
        { ButtonOrder.UsefulTips, IXMERO.Util.Settings.GetUsefulTipsUrl() }
    };

    private Dictionary<ButtonOrder, UIText> locas = new Dictionary<ButtonOrder, UIText>()
    {
        { ButtonOrder.CustomerService, UIText.OptionCustomerCenter },
        { ButtonOrder.TermsOfService, UIText.TermsOfService },
        { ButtonOrder.Privacy, UIText.Privacy },
        { ButtonOrder.UsefulTips, UIText.UsefulTips }
    };

    public override OptionTabPageType tabPageType { get { return OptionTabPageType.Support; } }

    protected override void Awake()
    {
        int index = 0;
        // Needs at least four labels; label i gets the text for enum value i.
        foreach (ButtonOrder order in System.Enum.GetValues(typeof(ButtonOrder)))
        {
            labels[index].text = LocalizeLabel(order);
            index++;
        }

        version.text = IXMERO.Util.Version.GetFormattedVersions(true);
        playerId.text = IXMERO.Util.Text.Player.GetFormattedUsername();
    }

    private string LocalizeLabel(ButtonOrder type)
    {
        if (locas.ContainsKey(type))
        {
            return StringTableManager.GetString(locas[type]);
        }

        return string.Empty;
    }

    protected override void OnEnable()
    {
        int index = 0;
        foreach (ButtonOrder order in System.Enum.GetValues(typeof(ButtonOrder)))
        {
            AddOnClick(buttons[index], order);
            index++;
        }
    }

    protected override void OnDisable()
    {
        foreach (GameObject go in buttons)
        {
            RemoveOnClick(go);
        }
    }

    private void AddOnClick(GameObject go, ButtonOrder type)
    {
        // Each delegate captures its own ButtonOrder, so every button opens its own URL.
        UIEventListener.VoidDelegate listener = delegate (GameObject gameObject) { Open(type); };
        UIEventListener.Get(go).onClick += listener;
        // Keeping the delegate lets RemoveOnClick unsubscribe that exact instance. Assigning by
        // key replaces the earlier entry on each re-enable.
        onClicks[go] = listener;
    }

    private void RemoveOnClick(GameObject go)
    {
        // AddOnClick must have run for this button, or the dictionary lookup throws.
        UIEventListener.Get(go).onClick -= onClicks[go];
    }

    private void Open(ButtonOrder type)
    {
        // A type with no URL opens nothing.
        if (urls.ContainsKey(type))
        {
            Application.OpenURL(urls[type]);
        }
    }
}
