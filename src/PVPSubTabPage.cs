/*
 * Base class for PVP sub-tab pages: subclasses override the localization, tab-type, init and
 * dispose hooks, and localization runs in Awake.
 */
using UnityEngine;


public class PVPSubTabPage : WindowGUI
{
	//UnityEngine
	protected override void Awake()
	{
		LocalizeDisplayText();
	}
	protected virtual void LocalizeDisplayText() {}
	
	//public methods
	public virtual PVPTabPageType tabPageType {
		get {
			return PVPTabPageType.Max;
		}
	}
	
	public virtual void InitUI() {}
	public virtual void DisposeUI() {}
	
	public virtual void RefreshUI()
	{
		if (gameObject.activeSelf)
		{
			// Toggling active off and on re-runs the OnDisable and OnEnable handlers; inactive
			// pages stay untouched.
			gameObject.SetActive(false);
			gameObject.SetActive(true);
		}
	}
}
