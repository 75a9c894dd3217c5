/*
 * Toggles a confirmation panel and a completion panel for promotion purchases by
 * OpenMessageBoxType, and raises OnBuyItemEvent when a purchase is confirmed.
 */
using UnityEngine;

public class ShopPromotionPopupGUI : MonoBehaviour {

	[SerializeField]
	private GameObject jewelBuyPopupGUI;
	[SerializeField]
	private GameObject jewleCompletePopupGUI;

	
	[SerializeField]
	private UILabel purchasedLabel;
	[SerializeField]
	private UILabel completeDescLabel;
	
	
	public delegate void OnBuyItemEventHandler();
	public event OnBuyItemEventHandler OnBuyItemEvent;
	
	public void SetGUIText(OpenMessageBoxType guiType, string desc)
	{
		// Types other than NormalPopupGUI and CompletedPopupGUI match no case and change nothing;
		// the same holds in TurnOnGUI and TurnOffGUI.
		switch (guiType)
		{
		case OpenMessageBoxType.NormalPopupGUI: 	purchasedLabel.text = desc;		break;
		case OpenMessageBoxType.CompletedPopupGUI:	completeDescLabel.text = desc;	break;
		}
	}
	
	public void TurnOnGUI(OpenMessageBoxType guitype)
	{
		switch (guitype)
		{
		case OpenMessageBoxType.NormalPopupGUI:			jewelBuyPopupGUI.SetActive(true);		break;
		case OpenMessageBoxType.CompletedPopupGUI:		jewleCompletePopupGUI.SetActive(true);	break;
		}
	}
	
	public void TurnOffGUI(OpenMessageBoxType guitype)
	{
		switch (guitype)
		{
		case OpenMessageBoxType.NormalPopupGUI:		jewelBuyPopupGUI.SetActive(false);		break;
		case OpenMessageBoxType.CompletedPopupGUI:	jewleCompletePopupGUI.SetActive(false);	break;
		}
	}

	public void Start()
	{
		TurnOffGUI(OpenMessageBoxType.NormalPopupGUI);
		// CountPopupGUI has no case in TurnOffGUI, so this call has no effect.
		TurnOffGUI(OpenMessageBoxType.CountPopupGUI);
	}
	
	public void EventCompletedBuy()
	{
		TurnOffGUI(OpenMessageBoxType.CompletedPopupGUI);
	}
	
	public void EventBuySomeItemOK()
	{
		TurnOffGUI(OpenMessageBoxType.NormalPopupGUI);
		// Swaps straight from the confirmation panel to the completion panel before notifying
		// listeners.
		TurnOnGUI(OpenMessageBoxType.CompletedPopupGUI);
		
		if (OnBuyItemEvent != null)	OnBuyItemEvent();
	}
	
	public void EventBuySomeItemCancel()
	{
		TurnOffGUI(OpenMessageBoxType.NormalPopupGUI);
	}
	
	public void DeletedEventItem()
	{
		// Removing the delegate from itself strips every subscriber, leaving the event null.
		OnBuyItemEvent = (OnBuyItemEventHandler)System.Delegate.RemoveAll(OnBuyItemEvent, OnBuyItemEvent);
	}

}
