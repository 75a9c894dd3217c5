/*
 * Three account flows started from the title screen. Create and restore both begin by refreshing
 * login credentials through NetworkManager. Create then sends a create-account request with the
 * nickname. Restore signs in with the chosen provider and restores the account with the
 * credentials it returns. Failures re-enable the title window's buttons. Switch asks the player in
 * an OK/Cancel box and logs out on OK. SendRestore restores with the stored credentials.
 */
using UnityEngine;

public class CreateAccountStrategy
{
	private string nickname = null;

	public CreateAccountStrategy(string nickname) {
		this.nickname = nickname;
	}

	public void Start()
	{
		NetworkManager.instance.RefreshCredentials(OnRefreshCredentialsForCreateAccount);
	}
	
	/// <summary>
	/// Null credentials mean the refresh failed or was cancelled. The title buttons are re-enabled
	/// so the player can try again.
	/// </summary>
	private void OnRefreshCredentialsForCreateAccount(LoginCredentials credentials) {
		if (credentials != null) {
			NetworkManager.instance.SendCreateAccount(nickname, credentials);
		} else {
			TitleGUI titleWindow = GUIManager.instance.GetWindow(WindowType.Title) as TitleGUI;
			if(titleWindow != null) {
				titleWindow.EnableButtons();
			}
		}
	}	
}

public class RestoreAccountStrategy {
	
	LoginType loginType;
	public RestoreAccountStrategy (LoginType loginType) {
		this.loginType = loginType;
	}
	
	public void Start()
	{
		NetworkManager.instance.RefreshCredentials(OnRefreshCredentialsForRestoreAccount);
	}
	
	private void OnRefreshCredentialsForRestoreAccount(LoginCredentials credentials) {
		if (credentials != null) {
			//USAGE_DOCUMENTS: ======== RESTORE_ACCOUNT_FLOW ========
			switch (loginType) 
			{
				case LoginType.Facebook:
				FacebookIntegration.Instance.Login(OnLoginForRestoreAccount);
				break;
				
				case LoginType.GooglePlus:
				GoogleSignInPlugin.Instance.SignIn(OnLoginForRestoreAccount);
				break;

				default:
				// Any other login type uses the play service connection. On success it logs in
				// with the play service instead of calling RestoreAccount.
				PlayServiceManager.instance.Connect(OnPlayServiceConnect);
				break;
			}
			//USAGE_DOCUMENTS: ======== RESTORE_ACCOUNT_FLOW ========
		} else {
			OnError("Refresh for login credentials failed/canceled!");
		}
	}

	private void OnPlayServiceConnect(bool success) {
		if (success) {
			NetworkManager.instance.LoginWithPlayService();
		} else {
			OnError("Playservice Login for restore account failed");
		}
	}
	
	/// <summary>
	/// The credentials from the provider sign-in, not the refreshed ones, are sent to
	/// RestoreAccount.
	/// </summary>
	private void OnLoginForRestoreAccount(LoginCredentials restoreCredentials) {
		if (restoreCredentials != null) {
			//USAGE_DOCUMENTS: ======== RESTORE_ACCOUNT_FLOW ========
			NetworkManager.instance.RestoreAccount(restoreCredentials);
			//USAGE_DOCUMENTS: ======== RESTORE_ACCOUNT_FLOW ========
		} else {
			OnError("Login for restore credentials failed/canceled!");
		}
	}
	
	/// <summary>
	/// Only re-enables the title window's buttons, and only if that window exists.
	/// </summary>
	private void OnError(string msg) {
		TitleGUI titleWindow = GUIManager.instance.GetWindow(WindowType.Title) as TitleGUI;
		if(titleWindow != null) {
			titleWindow.EnableButtons();
		}
	}
}

public class SwitchAccountStrategy {

	LoginCredentials loginCredentials = null;
	LordBaseInfo lordInfo = null;
	public SwitchAccountStrategy(LordBaseInfo lordInfo, LoginCredentials credentials) {
		this.lordInfo = lordInfo;
		this.loginCredentials = credentials;
	}
	public void Start()
	{
		MessageBoxData messageData = new MessageBoxData();
		messageData.messageBoxButtonType = MessageBoxShowType.OK_CANCEL;
		// The three format arguments are the localised provider name looked up by login_type, the
		// nickname, and the lord level.
		messageData.messageText = string.Format(StringTableManager.GetString(UIText.AccountAlreadyLinkedWithInfo), StringTableManager.GetString(loginCredentials.login_type), lordInfo.nick_name, lordInfo.lord_level);
		messageData.cancelButtonText = StringTableManager.GetString(UIText.Cancel);
		messageData.OKButtonText = StringTableManager.GetString(UIText.SwitchAccount);
		messageData.OnResultHandler += OnMessageBoxResult;
		MessageBoxManager.instance.RequestOpen(ref messageData);
	}

	/// <summary>
	/// Cancel does nothing. OK logs out with the System type.
	/// </summary>
	private void OnMessageBoxResult(MessageBoxResult result) {
		if(result.resultType == MessageBoxResultType.OK) {
			GameApp.instance.LogOut(LogOutType.System);
		}
	}
	
	/// <summary>
	/// Returns whatever NetworkManager.RestoreAccount returns for the stored credentials.
	/// </summary>
	public bool SendRestore() {
		return NetworkManager.instance.RestoreAccount(loginCredentials);
	}

}
