/*
 * Relays a skip request, from a click on the serialized button or through InputController's popup
 * action, to OnSkipButtonPressedEvent subscribers after a touch sound; both hooks are added on
 * enable and removed on disable.
 */
using System;
using UnityEngine;

public class MovieClipSkipButton : MonoBehaviour
{
	// Private 변수들
	[SerializeField]
	private UIButton						_uiSkipButton;

	// Delegate, Event
	public delegate void OnSkipButtonPressedHandler();
	public event OnSkipButtonPressedHandler OnSkipButtonPressedEvent;

	private UIButton uiSkipButton											{ get { return _uiSkipButton; } }
	// Private Methods

	// Events
	void Awake() {
		
	}

	void Start ()
	{
	}

	void OnEnable()
	{
		UIEventListener.Get(uiSkipButton.gameObject).onClick += OnSkipButtonPressed;
		InputController.instance.PushPopup(OnSkipButtonPressed, false);
	}

	void OnDisable() {
		if (uiSkipButton != null ) { UIEventListener.Get (uiSkipButton.gameObject).onClick -= OnSkipButtonPressed; }
		// Each removal is null-guarded, because the button or controller may already be gone
		// during teardown.
		if( InputController.instance != null )	{ InputController.instance.RemoveAtPopupAction( OnSkipButtonPressed ); }
	}
	void OnDestroy()
	{
		
	}
	

	void OnSkipButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound			(UITouchSoundType.ButtonOK);
		// With no subscribers the event is null.
		if (OnSkipButtonPressedEvent != null) OnSkipButtonPressedEvent();
	}
}
