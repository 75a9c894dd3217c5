/*
 * While enabled, a close-button click plays the cancel touch sound and asks the banner manager to
 * close the banner.
 */
using UnityEngine;

public class BannerBackground : WindowGUI 
{
	[SerializeField] protected UIButton			closeButton;

	protected override void OnEnable() 
	{		
		UIEventListener.Get(closeButton.gameObject).onClick += OnClickCloseButton;
	}
	
	protected override void OnDisable() 
	{
		// The null check skips unsubscribing once the button reference is missing or destroyed.
		if (closeButton != null)
			UIEventListener.Get(closeButton.gameObject).onClick -= OnClickCloseButton;
	}
	
	protected void OnClickCloseButton(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
		BannerManager.instance.CloseBanner();
	}
}
