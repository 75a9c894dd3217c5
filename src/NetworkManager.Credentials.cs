using System;
using UnityEngine;
using NPA;

/// <summary>
/// The account's credentials: the current login's (the NPA account kept on the device), an account restored
/// from a platform sign-in (RESTORE_ACCOUNT), the login through the play service and the account created
/// with credentials.
/// </summary>
public partial class NetworkManager : MonoBehaviour
{
	private LoginCredentials loginCredentials;

	public bool IsGooglePlayAccount
	{
		get { return PlayServiceManager.IsGooglePlusUser(); }
	}

	public void RefreshCredentials(Action<LoginCredentials> callback)
	{
		loginCredentials = null;
		if (npaUserId != string.Empty && npaUserToken != string.Empty && npaUserCode != string.Empty)
			loginCredentials = new LegacyCredentials(npaUserId, npaUserCode, npaUserToken);
		callback(loginCredentials);
	}

	public void RestoreAccount(LoginType loginType)
	{
		new RestoreAccountStrategy(loginType).Start();
	}

	public bool RestoreAccount(LoginCredentials restoreCredentials)
	{
		Packet_RESTORE_ACCOUNT packet = new Packet_RESTORE_ACCOUNT();
		packet.login_credentials = loginCredentials;
		packet.restore_credentials = restoreCredentials;
		return _Send(NetworkDefine.urlGameServer, packet, new WWWOnPacket(OnRestoreAccount));
	}

	private void OnRestoreAccount(string postString, string responseString)
	{
		Packet_RESTORE_ACCOUNT packet = UtilFunc.JsonDeserialize<Packet_RESTORE_ACCOUNT>(postString);
		Result_RESTORE_ACCOUNT result = ParseRecievePacket<Result_RESTORE_ACCOUNT>(packet, responseString);

		if (result.ERROR != ErrorCodes.SUCCESS)
		{
			AlarmManager.instance.AlarmServerMessage(result.CMD, result);
			ShowLoginGUIWithNPA();
			return;
		}

		TryAutoLogin();
	}

	/// <summary>Signs in to NPA with the Google account of the play service; the login goes on as the title's.</summary>
	public void LoginWithPlayService()
	{
		NPALogin(NPLoginType.NPLoginTypeGooglePlus, false);
	}

	public bool SendCreateAccount(string nickName, LoginCredentials credentials)
	{
		return SendCreateAccount(nickName, credentials.account_id, string.Empty, true);
	}
}
