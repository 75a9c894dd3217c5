/*
 * One row of the language list: clicking its button plays the OK sound and raises OnSelectLanguage
 * with the language the owning popup assigned to the row.
 */
using UnityEngine;

public class OptionLanguageListItem : MonoBehaviour
{
	public delegate void SelectLanguageDelegate(VALRITOLanguage language);

	public event SelectLanguageDelegate OnSelectLanguage;

	[SerializeField] private SpriteOnOff _languageButton = null;
	public SpriteOnOff languageButton
	{
		get { return _languageButton; }
		set { _languageButton = value; }
	}

	private VALRITOLanguage _language;
	public VALRITOLanguage language
	{
		get { return _language; }
		set { _language = value; }
	}

	protected void Awake()
	{
		UIEventListener.Get(languageButton.gameObject).onClick += OnClickSelectItem;
	}

	protected void OnDestroy()
	{
		if (languageButton != null)
			UIEventListener.Get(languageButton.gameObject).onClick -= OnClickSelectItem;
	}

	private void OnClickSelectItem(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
		// The event is copied to a local first, so a handler removed between the null check and
		// the call cannot cause a null invocation.
		var handler = OnSelectLanguage;
		if (handler != null)
			handler(_language);
	}
}
