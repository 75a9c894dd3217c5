/*
 * Popup for choosing the game language. Awake builds one OptionLanguageListItem for each entry of
 * GameDefs.enabledLanguages and records each row's button by its language. Clicking a row only
 * changes the pending selectLanguage and relights the buttons. OnEnable resets the pending choice
 * to the current language. OK writes the choice to GameConfig only after a message box returns
 * YES, closing this popup and the options window first.
 */
using UnityEngine;
using System.Collections.Generic;
public class OptionLanguagePopupGUI : WindowGUI
{
	#region	serialize variable

	[SerializeField] protected UIScrollView languageScroll;

	[SerializeField] private Vector3 listOffset;
	[SerializeField] private UIButton uiButtonOK;
	[SerializeField] private UIButton uiButtonCancel;
	[SerializeField] private UILabel uiTitle;
	#endregion

	protected override void Awake()
	{
		uiTitle.text = StringTableManager.GetString(UIText.CommonLanguageSet);
		uiButtonOK.titleText = StringTableManager.GetString(UIText.OK);
		uiButtonCancel.titleText = StringTableManager.GetString(UIText.Cancel);

		var wgui = GUIManager.instance.GetWindow(WindowType.WidgetGUIPrefabs) as WidgetGUIPrefabs;
		var orgLanguageItem = wgui.optionLanguageListItem;
		var parent = languageScroll.transform;
		var pre = orgLanguageItem.transform;

		for (int i = 0; i < GameDefs.enabledLanguages.Length; ++i)
		{
			var item = Instantiate(orgLanguageItem) as OptionLanguageListItem;
			UtilFunc.SetTransform(item.gameObject, parent, pre);
			item.gameObject.SetActive(true);
			// Rows step by listOffset.y per index, while listOffset.x applies to every row and z
			// is always zero. With listOffset (10, -60), row 2 sits at (10, -120).
			item.transform.localPosition = new Vector3(listOffset.x, listOffset.y * i, 0.0f);
			item.OnSelectLanguage += OnSelectLanguage;
			item.languageButton.SetLabel(StringTableManager.GetString(GameDefs.enabledLanguages[i]));
			item.language = GameDefs.enabledLanguages[i];
			// Keyed by language, so a language listed twice keeps only the later row's button in
			// the dictionary.
			languageButtons[GameDefs.enabledLanguages[i]] = item.languageButton;
		}
	}

	protected override void OnEnable()
	{
		// Discards any choice left over from an earlier opening that was cancelled.
		selectLanguage = GameConfig.instance.language;
		UpdateButtons();

		InputController.instance.PushPopup(OnCancelButtonPressed, false);

		languageScroll.ResetPosition();

		UIEventListener.Get(uiButtonOK.gameObject).onClick += OnOKButtonsPressed;
		UIEventListener.Get(uiButtonCancel.gameObject).onClick += OnCancelButtonPressed;
	}

	protected override void OnDisable()
	{
		if (InputController.instance != null)
			InputController.instance.RemoveAtPopupAction(OnCancelButtonPressed);

		if (uiButtonOK != null)
			UIEventListener.Get(uiButtonOK.gameObject).onClick -= OnOKButtonsPressed;
		if (uiButtonCancel != null)
			UIEventListener.Get(uiButtonCancel.gameObject).onClick -= OnCancelButtonPressed;
	}

	/// <summary>
	/// Only the button whose key equals selectLanguage ends up On. If no key matches, every button
	/// is Off.
	/// </summary>
	private void UpdateButtons()
	{
		foreach (var each in languageButtons)
		{
			if (each.Key == selectLanguage)
			{
				each.Value.state = ButtonState.On;
			}
			else
			{
				each.Value.state = ButtonState.Off;
			}
		}
	}

	private List<UIListItem> scrollItems = new List<UIListItem>();
	private VALRITOLanguage selectLanguage = VALRITOLanguage.None;
	private Dictionary<VALRITOLanguage, SpriteOnOff> languageButtons = new Dictionary<VALRITOLanguage, SpriteOnOff>();
	/// <summary>
	/// Only a language that has a row is accepted. Any other value leaves selectLanguage as it was.
	/// </summary>
	private void OnSelectLanguage(VALRITOLanguage language)
	{
		foreach (var each in languageButtons)
		{
			if (each.Key == language)
			{
				selectLanguage = each.Key;
				break;
			}
		}

		UpdateButtons();
	}

	private void OnCancelButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
		CloseWindow();
	}

	private void OnOKButtonsPressed(GameObject go)
	{
		// Picking the current language closes the popup with no sound and no message box.
		if (GameConfig.instance.language == selectLanguage)
		{
			CloseWindow();
			return;
		}

		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);

		MessageBoxData msg = new MessageBoxData();
		msg.messageText = StringTableManager.GetString(ClientMessage.OptionChangeLanguageComplete);
		msg.OnResultHandler += OnOkClientMessage;
		msg.messageBoxButtonType = MessageBoxShowType.OK;
		MessageBoxManager.instance.RequestOpen(ref msg);
	}

	private void OnOkClientMessage(MessageBoxResult resoultType)
	{
		if (resoultType.resultType != MessageBoxResult.ResultType.YES)
			return;

		CloseWindow();
		GUIManager.instance.CloseWindow(WindowType.Option);

		// The new language is stored only after both windows have been closed.
		GameConfig.instance.language = selectLanguage;
	}
}
