using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The back key's targets: each popup pushes the action that closes it when it opens and removes it when it
/// closes; the back key runs the action of the popup pushed last.
/// </summary>
public class InputController : MonoBehaviour
{
	private static InputController _instance;

	public static InputController instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType<InputController>();
			return _instance;
		}
	}

	private class PopupAction
	{
		public UIEventListener.VoidDelegate action;
		public bool blockBackKey;
	}

	private readonly List<PopupAction> popups = new List<PopupAction>();

	protected void Awake()
	{
		_instance = this;
	}

	protected void OnDestroy()
	{
		if (_instance == this)
			_instance = null;
	}

	protected void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			OnBackKey();
	}

	/// <summary>Puts the popup's close action on top. With blockBackKey the back key does nothing while the
	/// popup is on top (it closes only through its own buttons).</summary>
	public void PushPopup(UIEventListener.VoidDelegate action, bool blockBackKey)
	{
		if (action == null)
			return;
		popups.Add(new PopupAction { action = action, blockBackKey = blockBackKey });
	}

	public void RemoveAtPopupAction(UIEventListener.VoidDelegate action)
	{
		for (int i = popups.Count - 1; i >= 0; i--)
		{
			if (popups[i].action == action)
			{
				popups.RemoveAt(i);
				return;
			}
		}
	}

	public bool OnBackKey()
	{
		if (popups.Count == 0)
			return false;
		PopupAction top = popups[popups.Count - 1];
		if (top.blockBackKey)
			return false;
		top.action(null);
		return true;
	}
}
