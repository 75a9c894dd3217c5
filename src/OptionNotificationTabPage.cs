/*
 * Runs the notification options tab with three two-toggle groups: lab push, expedition push and
 * remote notice push. In each group, index 0 is labelled as off and index 1 as on, and the chosen
 * index is stored directly in GameConfig.instance.nativePlatformOption. OnEnable turns on the
 * toggle at the stored index and resets the scroll view. On any toggle change, the matching Update
 * method finds the first toggle that is on and saves its index. Only the notice group also sends
 * its value to NetworkManager.NPASetPushOnOff.
 */
using System.Collections.Generic;
using UnityEngine;

public class OptionNotificationTabPage : OptionSubTabPage
{
	/// <summary>
	/// Each toggle array and its label array hold two entries in the order off, on; Awake,
	/// OnDestroy and the label setup index 0 and 1 directly.
	/// </summary>
	[SerializeField] protected UIToggle[] uiToggleGameLabNotify;
	[SerializeField] protected UILabel[] uiToggleGameLabNotifyText;
	[SerializeField] protected UIToggle[] uiToggleGameExpeditionNotify;
	[SerializeField] protected UILabel[] uiToggleGameExpeditionNotifyText;
	[SerializeField] protected UIToggle[] uiToggleNoticeNotify;
	[SerializeField] protected UILabel[] uiToggleNoticeNotifyText;
	
	[SerializeField] protected UILabel uiGameNotifyTitle;
	[SerializeField] protected UILabel uiGameLabNotifyTitle;
	[SerializeField] protected UILabel uiGameExpeditionNotifyTitle;
	[SerializeField] protected UILabel uiNoticeNotifyTitle;
	[SerializeField] protected UILabel uiIOSPushNotify;

	[SerializeField] protected UIScrollView uiTabScrollView;
	
	public override OptionTabPageType tabPageType
	{
		get{ return OptionTabPageType.Notification; }
	}
	
	protected override void Awake()
	{	
		LocalizeDisplayText();

		// Both toggles of a group share one handler, so a change on either one re-reads the whole
		// group.
		EventDelegate.Add(uiToggleGameLabNotify [0].onChange, UpdateGameLabNotify);
		EventDelegate.Add(uiToggleGameLabNotify [1].onChange, UpdateGameLabNotify);
	
		EventDelegate.Add(uiToggleGameExpeditionNotify [0].onChange, UpdateGameExpeditionNotify);
		EventDelegate.Add(uiToggleGameExpeditionNotify [1].onChange, UpdateGameExpeditionNotify);

		EventDelegate.Add(uiToggleNoticeNotify [0].onChange, UpdateNoticeNotify);
		EventDelegate.Add(uiToggleNoticeNotify[1].onChange, UpdateNoticeNotify);
 	}

	protected override void OnEnable()
	{
		// Stored option values are used as array indexes, so they must be 0 or 1; for example,
		// optionPushLab 1 turns on the second toggle, the one labelled as on.
		uiToggleGameLabNotify[GameConfig.instance.nativePlatformOption.optionPushLab].value = true;
		uiToggleGameExpeditionNotify[GameConfig.instance.nativePlatformOption.optionPushExpedition].value=true;

		uiToggleNoticeNotify[GameConfig.instance.nativePlatformOption.optionRemotePush].value = true;
		
		// The iOS push notice label is always hidden here.
		uiIOSPushNotify.gameObject.SetActive(false);
		
		// The scroll view returns to its start each time the tab is shown.
		uiTabScrollView.ResetPosition();
	}
	
	protected override void OnDisable()
	{

	}
	
	/// <summary>
	/// Removes the handlers added in Awake, skipping toggles that are already null.
	/// </summary>
	protected override void OnDestroy()
	{		
		if (uiToggleGameLabNotify[0] != null)
		{
			EventDelegate.Remove(uiToggleGameLabNotify[0].onChange, UpdateGameLabNotify);
		}
		
		if (uiToggleGameLabNotify[1] != null)
		{
			EventDelegate.Remove(uiToggleGameLabNotify [1].onChange, UpdateGameLabNotify);
		}
	
		if (uiToggleGameExpeditionNotify [0] != null)
		{
			EventDelegate.Remove(uiToggleGameExpeditionNotify [0].onChange, UpdateGameExpeditionNotify);
		}
		
		if (uiToggleGameExpeditionNotify [1] != null)
		{
			EventDelegate.Remove(uiToggleGameExpeditionNotify [1].onChange, UpdateGameExpeditionNotify);
		}

		if (uiToggleNoticeNotify [0] != null)
		{
			EventDelegate.Remove(uiToggleNoticeNotify [0].onChange, UpdateNoticeNotify);
		}
		
		if (uiToggleNoticeNotify[1] != null)
		{
			EventDelegate.Remove(uiToggleNoticeNotify [1].onChange, UpdateNoticeNotify);
		}
 	}
	
	private void LocalizeDisplayText()
	{
		uiGameNotifyTitle.text = StringTableManager.GetString( UIText.OptionGameNotify );
		// The lab group title is the Laboratory menu name rather than a UIText entry.
		uiGameLabNotifyTitle.text = StringTableManager.GetString ( MenuType.Laboratory );
		uiGameExpeditionNotifyTitle.text = StringTableManager.GetString ( UIText.Expedition );
		uiNoticeNotifyTitle.text = StringTableManager.GetString ( UIText.OptionNoticeEvent );
		
		uiToggleGameLabNotifyText[0].text = StringTableManager.GetString( UIText.OptionNotifyNo );
		uiToggleGameLabNotifyText[1].text = StringTableManager.GetString( UIText.OptionNotifyOk );

		uiToggleGameExpeditionNotifyText[0].text = StringTableManager.GetString( UIText.OptionNotifyNo );
		uiToggleGameExpeditionNotifyText[1].text = StringTableManager.GetString( UIText.OptionNotifyOk );
		
		uiToggleNoticeNotifyText[0].text = StringTableManager.GetString( UIText.OptionNotifyNo );
		uiToggleNoticeNotifyText[1].text = StringTableManager.GetString( UIText.OptionNotifyOk );
	}
	
	protected void UpdateGameLabNotify()
	{
		// Stays -1 when no toggle in the group is on; that value is checked with
		// Global.IsInvalidValue before anything is stored or played.
		int index = -1;
		for (int i = 0; i < uiToggleGameLabNotify.Length; i++)
		{
			if (uiToggleGameLabNotify[i].value)
			{
				index = i;
				break;
			}
		}

		if (Global.IsInvalidValue(index))
		{
			return;
		}
		
		// Example: with the second toggle on, index is 1 and optionPushLab becomes 1.
		GameConfig.instance.nativePlatformOption.optionPushLab = index;

		SoundManager.PlayTouchSound( UITouchSoundType.ButtonOK );
	}

	/// <summary>
	/// Same scan as UpdateGameLabNotify, with the result stored in optionPushExpedition.
	/// </summary>
	protected void UpdateGameExpeditionNotify()
	{
		int index = -1;
		for (int i = 0; i < uiToggleGameExpeditionNotify.Length; i++)
		{
			if (uiToggleGameExpeditionNotify[i].value)
			{
				index = i;
				break;
			}
		}
		
		if (Global.IsInvalidValue(index))
		{
			return;
		}

		GameConfig.instance.nativePlatformOption.optionPushExpedition = index;
		
		SoundManager.PlayTouchSound( UITouchSoundType.ButtonOK );
	}
	
	/// <summary>
	/// Same scan again, stored in optionRemotePush; unlike the other two groups, it also sends the
	/// value to the network layer.
	/// </summary>
	protected void UpdateNoticeNotify()
	{
		int index = -1;
		for (int i = 0; i < uiToggleNoticeNotify.Length; i++)
		{
			if (uiToggleNoticeNotify[i].value)
			{
				index = i;
				break;
			}
		}
		
		if (Global.IsInvalidValue(index))
		{
			return;
		}

		GameConfig.instance.nativePlatformOption.optionRemotePush = index;
		
		SoundManager.PlayTouchSound( UITouchSoundType.ButtonOK );

		NetworkManager.instance.NPASetPushOnOff(GameConfig.instance.nativePlatformOption.optionRemotePush);
	}	
}
