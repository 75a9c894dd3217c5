/*
 * Builds the miscellaneous options tab: account linking, language and server selection, logout,
 * account withdrawal, customer support, purchase restore, server time zone, coupons and the
 * credits roll. Awake fills the fixed labels and subscribes one click handler per control.
 * OnDestroy removes the same handlers, checking each control for null first. OnEnable re-reads
 * GameConfig and NetworkManager every time the tab is shown, so button states and labels follow
 * the current account and server. Most handlers check the SpriteOnOff state and play a cancel
 * sound when it is Off. Logout and withdrawal go through message boxes whose result callbacks
 * finish the action.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class OptionMiscTabPage : OptionSubTabPage
{
	// 계정 연동
	[SerializeField] private SpriteOnOff uiAccountLink;
	// 언어 변경
	[SerializeField] private SpriteOnOff uiLanguageButton;	// 팝업 열기 버튼
	[SerializeField] private OptionLanguagePopupGUI uiLanguagePopup;
	// 서버선택
	[SerializeField] private SpriteOnOff uiServerButton;	// 팝업 열기 버튼
	[SerializeField] private OptionServerPopupGUI uiServerPopup;
	// 로그아웃
	[SerializeField] private SpriteOnOff uiLogoutButton;	
	// 탈퇴하기
	[SerializeField] private SpriteOnOff uiDropoutButton;	
	// 고객센터
	[SerializeField] private UIButton uiNoticeButton;
	// 구매 복원
	[SerializeField] private UIButton uiRestorationConsume;
	// 서버 시간대
	[SerializeField] private UIButton uiTimeZoneButton;
	// 쿠폰
	[SerializeField] private UIButton uiCouponButton;
	[SerializeField] private OptionCouponPopupGUI uiCouponPopup;
	// 개발자
	[SerializeField] private UIButton uiMakePeopleButton;
	// Game Version
	[SerializeField] private UILabel uiGameVersion;
	// Account Component
	[SerializeField] private UILabel uiAccountAlertDesc;
	[SerializeField] private UILabel uiAccountLinkTitle;
	[SerializeField] private UILabel uiLanguageTitle;
	[SerializeField] private UILabel uiServerTitle;

	/// <summary>
	/// Instance of the credits prefab while it plays; while it exists, further presses of the
	/// credits button are ignored, and it is destroyed when the tween completes or skip is pressed.
	/// </summary>
	private GameObject endingCredit;

	/// <summary>
	/// Filled in OnEnable with a localized prefix followed by the user code.
	/// </summary>
	[SerializeField]
	private UILabel playerId;

	/// <summary>
	/// Identifies this page as the Misc tab; the base class returns Max.
	/// </summary>
	public override OptionTabPageType tabPageType
	{
		get{ return OptionTabPageType.Misc; }
	}

	protected override void Awake()
	{
		LocalizeDisplayText();

		// Every subscription here has a matching removal in OnDestroy, so a new control needs
		// both.
		UIEventListener.Get(uiAccountLink.gameObject).onClick += OnAccountLinkPreesed;
		UIEventListener.Get(uiLanguageButton.gameObject).onClick += OnLangueButtonPressed;
		UIEventListener.Get(uiServerButton.gameObject).onClick += OnServerButtonPressed;
		UIEventListener.Get(uiLogoutButton.gameObject).onClick += OnLogoutButtonPressed;
		UIEventListener.Get(uiDropoutButton.gameObject).onClick += OnDropoutButtonPressed;
		UIEventListener.Get(uiNoticeButton.gameObject).onClick += OnNoticeButtonPressed;
		UIEventListener.Get(uiRestorationConsume.gameObject).onClick += OnClickRestarationConsume;
		UIEventListener.Get(uiTimeZoneButton.gameObject).onClick += OnClickTimeZone;
		UIEventListener.Get(uiCouponButton.gameObject).onClick += OnCouponButtonPressed;
		UIEventListener.Get(uiMakePeopleButton.gameObject).onClick += OnMakePeopleButtonPressed;

		// When coupons are enabled, the time zone and restore buttons are moved to fixed y
		// positions, keeping x and z, and the coupon row (the button's parent object) is shown;
		// otherwise the whole row is hidden.
		if (IXMERO.Util.Settings.ShowCouponButton())
		{
			uiTimeZoneButton.transform.localPosition = new Vector3(uiTimeZoneButton.transform.localPosition.x, -222.2f, uiTimeZoneButton.transform.localPosition.z);
			uiRestorationConsume.transform.localPosition = new Vector3(uiRestorationConsume.transform.localPosition.x, -139.7f, uiRestorationConsume.transform.localPosition.z);
			uiCouponButton.transform.parent.gameObject.SetActive(true);
		}
		else
		{
			uiCouponButton.transform.parent.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Runs each time the tab becomes active, not just once. The account link button is On only for
	/// unregistered accounts, and the logout button is On only for registered ones.
	/// </summary>
	protected override void OnEnable()
	{
		// 계정 연동 버튼 ON/OFF
		uiAccountLink.state = GameConfig.isAccountRegistered == false ? ButtonState.On : ButtonState.Off; 

		// 언어 변경 버튼 
		uiLanguageButton.SetLabel( StringTableManager.GetString( GameConfig.instance.language ) );
		// Language and server buttons are always On here; their labels show the current language
		// and server names taken from GameConfig.
		uiLanguageButton.state = ButtonState.On;

		// 서버 선택
		uiServerButton.SetLabel( OptionServerPopupGUI.GetServerName( GameConfig.instance.serverNode ) );
		uiServerButton.state = ButtonState.On;

		// The server row is shown only when the server list setting allows it and the client is
		// not on the inspect server; switching the parent hides the title and the button together.
		if (IXMERO.Util.Settings.ShowServerList())
		{
			uiServerButton.transform.parent.gameObject.SetActive(!GameConfig.instance.isInspectServer);
		}
		else
		{
			uiServerButton.transform.parent.gameObject.SetActive(false);
		}

		// 로그아웃
		uiLogoutButton.state = GameConfig.isAccountRegistered == true ? ButtonState.On : ButtonState.Off;

		// 탈퇴하기 버튼
		uiDropoutButton.state = ButtonState.On;

		// 플레이어 ID
		string strPlayerId = string.Format("{0} {1}", StringTableDefineManager.GetStringAtValue(4146), string.IsNullOrEmpty(NetworkManager.instance.npaUserCode)? string.Empty : NetworkManager.instance.npaUserCode );

		// The result is the localized prefix, a space, then the user code; when the code is null
		// or empty it is the prefix followed by a trailing space.
		playerId.text = strPlayerId;
	}

	protected override void OnDisable()
	{

	}

	/// <summary>
	/// Null checks cover controls already destroyed or never assigned during teardown; each removal
	/// mirrors a subscription in Awake.
	/// </summary>
	protected override void OnDestroy()
	{
		if (uiAccountLink != null)
		{
			UIEventListener.Get(uiAccountLink.gameObject).onClick -= OnAccountLinkPreesed;
		}

		if (uiLanguageButton != null)
		{
			UIEventListener.Get(uiLanguageButton.gameObject).onClick -= OnLangueButtonPressed;
		}

		if (uiServerButton != null)
		{
			UIEventListener.Get(uiServerButton.gameObject).onClick -= OnServerButtonPressed;
		}

		if (uiLogoutButton != null)
		{
			UIEventListener.Get(uiLogoutButton.gameObject).onClick -= OnLogoutButtonPressed;
		}

		if (uiDropoutButton != null)
		{
			UIEventListener.Get(uiDropoutButton.gameObject).onClick -= OnDropoutButtonPressed;
		}
		
		if (uiNoticeButton != null)
        {
            UIEventListener.Get(uiNoticeButton.gameObject).onClick -= OnNoticeButtonPressed;
        }
		
		if (uiRestorationConsume!=null)
		{
			UIEventListener.Get(uiRestorationConsume.gameObject).onClick -= OnClickRestarationConsume;
		}

		if(uiTimeZoneButton != null)
		{
			UIEventListener.Get(uiTimeZoneButton.gameObject).onClick -= OnClickTimeZone;
		}

		if(uiCouponButton != null)
		{
			UIEventListener.Get(uiCouponButton.gameObject).onClick -= OnCouponButtonPressed;
		}

		if(uiMakePeopleButton != null)
		{
			UIEventListener.Get(uiMakePeopleButton.gameObject).onClick -= OnMakePeopleButtonPressed;
		}
	}


	/// <summary>
	/// Sets the fixed strings from the string table once, from Awake, so OnEnable does not refresh
	/// them. The account link gets separate On and Off labels (link prompt versus completed). The
	/// version line uses the localized title as a format string, with GameDefs.GameVersion as
	/// argument {0}.
	/// </summary>
	private void LocalizeDisplayText()
	{
		uiAccountLink.SetOnLabel( StringTableManager.GetString( UIText.OptionAccountLinkTitle ) );
		uiAccountLink.SetOffLabel( StringTableManager.GetString( UIText.OptionAccountLinkCompleteTitle ) );

		uiLogoutButton.SetLabel( StringTableManager.GetString( UIText.OptionLogoutTitle ) );
		uiDropoutButton.SetLabel( StringTableManager.GetString( UIText.OptionGameDrop ) );

		uiNoticeButton.titleText = StringTableManager.GetString( UIText.OptionCustomerCenter );
		uiRestorationConsume.titleText = StringTableManager.GetString( UIText.OptionRestorationConsume );

		uiTimeZoneButton.titleText = StringTableManager.GetString(UIText.OptionTimeZone);

        uiCouponButton.titleText = StringTableManager.GetString(UIText.CouponTitle);

        uiMakePeopleButton.titleText = StringTableManager.GetString( UIText.OptionGameDeveloper );

		// Game version
		uiGameVersion.text = string.Format( StringTableManager.GetString( UIText.OptionGameVersionTitle ), GameDefs.GameVersion );

		uiAccountAlertDesc.text = StringTableManager.GetString( UIText.OptionAccountAlertDesc );
		uiAccountLinkTitle.text = StringTableManager.GetString( UIText.OptionAccountCertification );
		uiLanguageTitle.text = StringTableManager.GetString( UIText.OptionLanguage );
		uiServerTitle.text = StringTableManager.GetString( UIText.OptionServer );
	}

	// 계정 연동
	private void OnAccountLinkPreesed(GameObject go)
	{
		// Off means the account is already registered (see OnEnable), so the press only plays the
		// cancel sound.
		if (uiAccountLink.state != ButtonState.On) 
		{
			SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
			return;
		}
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);

		// Starts account registration; this button's state is refreshed only on the next OnEnable.
		GameApp.instance.RegisterAccount();
	}

	// 언어 변경
	private void OnLangueButtonPressed(GameObject go)
	{
		if (uiLanguageButton.state != ButtonState.On) 
		{
			SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
			return;
		}

		SoundManager.PlayTouchSound(UITouchSoundType.Popup);
		uiLanguagePopup.OpenWindow();
	}
	
	// 서버 선택
	private void OnServerButtonPressed(GameObject go)
	{
		if (uiServerButton.state != ButtonState.On) 
		{
			SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
			return;
		}

		SoundManager.PlayTouchSound(UITouchSoundType.Popup);
		// The popup forwards this value to NetworkManager.SelectServerNode if the change is
		// confirmed, so it must be set before opening.
		uiServerPopup.logoutType = LogOutType.ChangeServerNode;
		uiServerPopup.OpenWindow();
	}

	// 로그아웃
	private void OnLogoutButtonPressed(GameObject go)
	{
		if ( uiLogoutButton.state == ButtonState.Off ) 
		{
			SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
			return;
		}

		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
		// Only registered accounts get the confirmation box; guests get an alarm message and
		// nothing else happens.
		if (GameConfig.isAccountRegistered) 
		{
			MessageBoxData messageBoxData = new MessageBoxData();
			messageBoxData.messageText = StringTableManager.GetString( ClientMessage.ConfirmLogout );
			messageBoxData.messageBoxButtonType = MessageBoxShowType.OK_CANCEL;
			messageBoxData.OnResultHandler += this.ConfirmLogout;
			MessageBoxManager.instance.RequestOpen( ref messageBoxData );
		}
		else 
		{
			AlarmManager.instance.AlarmClientMessage (StringTableManager.GetString (ClientMessage.CannotLogoutWithGuestAccount), null);
		}
	}

	/// <summary>
	/// Acts only on OK: disconnects the play service, closes this window, then logs out with
	/// UserLogOut, in that order.
	/// </summary>
	private void ConfirmLogout(MessageBoxResult result)
	{
		if (result.resultType != MessageBoxResultType.OK)
		{
			return;
		}

		PlayServiceManager.instance.Disconnect();
		this.CloseWindow();
		GameApp.instance.LogOut(LogOutType.UserLogOut);
	}
	// 탈퇴하기
	private void OnDropoutButtonPressed(GameObject go)
	{
		if(uiDropoutButton. state == ButtonState.Off) 
		{
			SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
			return;
		}

		// First of two confirmation steps; the message text differs for registered and guest
		// accounts.
		MessageBoxData messageBoxData = new MessageBoxData();
		messageBoxData.titleMessage = StringTableManager.GetString(UIText.WithdrawConfirm);
		messageBoxData.messageText = StringTableManager.GetString(GameConfig.isAccountRegistered ? UIText.DropOutAccountRegistered : UIText.DropOutAccountGuest);
		messageBoxData.messageBoxButtonType = MessageBoxShowType.OK_CANCEL;
		messageBoxData.OnResultHandler += this.OnMessageBoxResultWithdraw;
		MessageBoxManager.instance.RequestOpen(ref messageBoxData);
	}

	/// <summary>
	/// On OK, opens the second step, an input box whose OK result is checked in
	/// OnMessageBoxResultSuccessWithdraw.
	/// </summary>
	private void OnMessageBoxResultWithdraw(MessageBoxResult result)
	{
		if (result.resultType != MessageBoxResultType.OK) return;
		
		MessageBoxData messageBoxData = new MessageBoxData();
		messageBoxData.titleMessage = StringTableManager.GetString(UIText.WithdrawConfirm);
		messageBoxData.messageText = StringTableManager.GetString(UIText.WithdrawMakeSure);
		messageBoxData.messageBoxButtonType = MessageBoxShowType.INPUT_CANCEL;
		messageBoxData.OnResultHandler += this.OnMessageBoxResultSuccessWithdraw;
		MessageBoxManager.instance.RequestOpen(ref messageBoxData);
	}

	private void OnMessageBoxResultSuccessWithdraw(MessageBoxResult result)
	{
		if (result.resultType != MessageBoxResultType.OK) return;

		// The typed text must equal the localized check word (CompareTo returning 0). Any other
		// input shows an error alarm and stops the withdrawal.
		if (result.message.CompareTo(StringTableManager.GetString(UIText.WithdrawCheckWord)) != 0)
		{
			AlarmManager.instance.AlarmClientMessage(StringTableManager.GetString(UIText.WithdrawWrongInputConfirmText), null);
			return;
		}

		// Reached only after both boxes returned OK and the word matched.
		NetworkManager.instance.SendUnregister();
	}

	/// <summary>
	/// 문의하기
	/// </summary>
	private void OnNoticeButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);

		// When the support SDK instance is null, only a debug log is written and no support screen
		// opens.
		Helpshift.HelpshiftSdk hsInstance = Helpshift.HelpshiftSdk.getInstance();

		if (hsInstance != null)
		{
			hsInstance.install();

			Dictionary<string, object> helpshiftUserData = new Dictionary<string, object>();
			LordUser lordUser = LordUserManager.instance.lordUser;
			// The user identifier is the lord ID as a string; the name is the nickname and the
			// email is left empty.
			hsInstance.setUserIdentifier(LordUserManager.instance.myLordData.lordID.ToString());
			hsInstance.setNameAndEmail(lordUser.nickName, "");

			// Cash is always sent as premium_currency. Guild name and id are added only for a
			// member whose type is neither NoMember nor Unknown and whose guild ID is not -1.
			helpshiftUserData.Add("premium_currency", lordUser.cash.ToString());

			GuildUserType guildUserType = GuildSystemManager.instance.guildUserType;
			
			if (guildUserType != GuildUserType.NoMember && guildUserType != GuildUserType.Unknown && GuildSystemManager.instance.guildID != -1)
			{
				GuildInfo guildInfo = GuildSystemManager.instance.guilduserinfo.guildInfo;

				helpshiftUserData.Add("guild_name", guildInfo.guild_name);
				helpshiftUserData.Add("guild_id", guildInfo.guild_idx.ToString());
			}

			hsInstance.updateMetaData(helpshiftUserData);
			hsInstance.showFAQs();
		}
		else
		{
			Debug.Log("Helpshift SDK is null!!!");
		}
	}

	private void OnClickRestarationConsume(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
		// Asks the purchase manager to restore purchases, tagged as a user request.
		InAppPurchaseManager.instance.RestorationConsume(RestorationPurchaseType.UserRequest);
	}

	// 서버 시간대
	private void OnClickTimeZone( GameObject go )
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);

		// The offset is turned into text by UtilFunc.GetUtcOffsetString and inserted into the
		// localized template, which is shown as an alarm message.
		int timeZoneValue = UtilFunc.GetGameTimeZoneOffset();
		string content = string.Format(StringTableManager.GetString(ClientMessage.OptionCheckTimeZone), UtilFunc.GetUtcOffsetString(timeZoneValue));
		AlarmManager.instance.AlarmClientMessage(content, null);
	}

	private void OnCouponButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.Popup);
		uiCouponPopup.OpenWindow ();
	}

	private void OnMakePeopleButtonPressed( GameObject go )
	{
		// A credits object that still exists means the credits are already playing, so the press
		// is ignored without a sound.
		if (endingCredit != null)
		{
			return;
		}

		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
		// Spawns the credits prefab under the GUI anchor.
		endingCredit = ResourceManager.CreateGUIPrefab("LobbyGroup/EndingCredit", GUIManager.instance.uiAnchor.gameObject);

		UITweener tweener = endingCredit.GetComponentInChildren<UITweener>();
		// Both the tween finishing and the skip button, when the prefab has one, end the credits
		// through the same handler.
		tweener.OnCompleteEvent += OnCompletePlayingEndingCreading;

		MovieClipSkipButton skipButton = endingCredit.GetComponent<MovieClipSkipButton>();
		if (skipButton != null)
		{
			skipButton.OnSkipButtonPressedEvent += OnCompletePlayingEndingCreading;
		}

		endingCredit.SetActive(true);
	}

	private void OnCompletePlayingEndingCreading()
	{
		// Once the object is destroyed, the guard in OnMakePeopleButtonPressed lets the credits be
		// spawned again.
		UtilFunc.Destroy(endingCredit);
	}
}
