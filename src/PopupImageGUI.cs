using UnityEngine;

/// <summary>
/// A picture popup (ResourceManager.CreatePoupImageGUIPrefab): a picture with a text; its close button
/// takes it away.
/// </summary>
public class PopupImageGUI : MonoBehaviour
{
	[SerializeField] private UILabel uiTextContent;
	[SerializeField] private UIButton uiCloseButton;

	protected virtual void OnEnable()
	{
		UIEventListener.Get(uiCloseButton.gameObject).onClick += OnCloseButtonPressed;
	}

	protected virtual void OnDisable()
	{
		if (uiCloseButton != null)
			UIEventListener.Get(uiCloseButton.gameObject).onClick -= OnCloseButtonPressed;
	}

	public void SetTextContent(string text)
	{
		uiTextContent.text = text;
	}

	private void OnCloseButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
		Destroy(gameObject);
	}
}
