/*
 * Handles the account-level server replies and the NPA callbacks for a session. OnResult routes
 * each NPA result to a handler by its request tag. Each game-server reply rebuilds the sent packet
 * from postString and parses the response against it; on an error it shows the server's message
 * and stops. A successful login or account creation opens the session through StartSession, which
 * starts the keep-alive coroutine. Logout and unregister end the session through ReturnToTitle,
 * whose cleared flag lets that coroutine finish. The senders build one packet each and return
 * _Send's result.
 */
using System.Collections;
using UnityEngine;
using NPA;

/// <summary>
/// The account replies (server info, login, account creation, logout, time zone, unregister), the NPA
/// listener callbacks, the keep-alive loop and the senders other files call.
/// </summary>
public partial class NetworkManager : MonoBehaviour, INPListenerType, INPListener, INPRecvNotificationListener, INPBannerListener, INPOnCloseListener, INPPlateListener
{
	public enum EnterToyStatus
	{
		None,
		Requested,
		Passed,
		Failed,
	}

	/// <summary>Seconds between two keep-alive packets while they are enabled.</summary>
	private const float LivePacketIntervalSecond = 60f;

	#region NPA listener
	public void OnResult(NPResult npResult)
	{
		switch (npResult.requestTag)
		{
			case NPRequestTypeTag.NPRequestTypeEnterToy:
				NPAOnEnterToy(npResult.errorCode);
				break;
			case NPRequestTypeTag.NPRequestTypeLogin:
			case NPRequestTypeTag.NPRequestTypeRecoverUser:
				// Login and recover-user results share one handler; the login type is read from
				// the loginType field of the result's JSON.
				NPAOnLogin(npResult.errorCode, (NPLoginType)npResult.resultJson["loginType"].AsInt);
				break;
			case NPRequestTypeTag.NPRequestTypeGetUserInfo:
				NPAOnGetUserInfo(npResult.errorCode, npResult.resultJson);
				break;
			case NPRequestTypeTag.NPRequestTypeGetCountry:
				NPAOnGetCountry(npResult.errorCode, npResult.resultJson);
				break;
			case NPRequestTypeTag.NPRequestTypeLogout:
				NPAOnLogout(npResult.errorCode);
				break;
			case NPRequestTypeTag.NPRequestTypeUnregisterService:
				// The game server's UNREGISTER request follows only a successful NPA unregister; a
				// failure sends nothing.
				if (npResult.errorCode == (int)NPErrorCode.NPErrorCodeSuccess)
					SendUnregister();
				break;
			case NPRequestTypeTag.NPRequestTypeOnPush:
			case NPRequestTypeTag.NPRequestTypeOffPush:
				NPAOnPushOnOff(npResult.requestTag, npResult.errorCode);
				break;
		}
	}

	public void OnClose(NPCloseResult closeResult)
	{
	}

	public void OnBannerClose(NPCloseResult closeResult)
	{
		// The start-banner handler runs at most once: it is cleared after the banner closes, so
		// later closes call nothing until another handler is set.
		if (OnCloseStartBannerEvent != null)
			OnCloseStartBannerEvent();
		OnCloseStartBannerEvent = null;
	}

	public void OnPlateClose(NPCloseResult closeResult)
	{
	}

	private void ShowLoginGUIWithNPA()
	{
		TitleGUI title = GUIManager.instance.GetWindow(WindowType.Title) as TitleGUI;
		if (title != null)
			title.EnableButtons();
	}

	/// <summary>The player has read that the Google+ access must be revoked; the login buttons are already back.</summary>
	private void OnRevokeConfirm(MessageBoxResult result)
	{
	}

	/// <summary>The server's number for the platform an NPA login type signs in with.</summary>
	private int ConvertValue(NPLoginType loginType)
	{
		// The server's number is simply the NPLoginType enum's integer value.
		return (int)loginType;
	}
	#endregion

	#region Account replies
	private void OnGetServerInfo(string postString, string responseString)
	{
		Packet_GET_SERVER_INFO packet = UtilFunc.JsonDeserialize<Packet_GET_SERVER_INFO>(postString);
		Result_GET_SERVER_INFO result = ParseRecievePacket<Result_GET_SERVER_INFO>(packet, responseString);

		// The update status is reset for every reply, successful or not. On an error, the alarm is
		// handed ResendGetServerInfo as its callback.
		gameUpdateStatus = GameUpdateStatus.None;
		if (result.ERROR != ErrorCodes.SUCCESS)
			AlarmManager.instance.AlarmServerMessage(result.CMD, result, ResendGetServerInfo);
	}

	private void OnLogin(string postString, string responseString)
	{
		Packet_LOGIN packet = UtilFunc.JsonDeserialize<Packet_LOGIN>(postString);
		Result_LOGIN result = ParseRecievePacket<Result_LOGIN>(packet, responseString);

		if (result.ERROR != ErrorCodes.SUCCESS)
		{
			AlarmManager.instance.AlarmServerMessage(result.CMD, result);
			// On failure, the title's buttons are enabled again so the player can try logging in
			// again.
			ShowLoginGUIWithNPA();
			return;
		}

		// siteID is taken from the sent packet, not from the reply.
		siteID = packet.site_user_id;
		StartSession(result);
	}

	private void OnCreateAccount(string postString, string responseString)
	{
		Packet_CREATE_ACCOUNT packet = UtilFunc.JsonDeserialize<Packet_CREATE_ACCOUNT>(postString);
		Result_CREATE_ACCOUNT result = ParseRecievePacket<Result_CREATE_ACCOUNT>(packet, responseString);

		if (result.ERROR != ErrorCodes.SUCCESS)
		{
			AlarmManager.instance.AlarmServerMessage(result.CMD, result);
			ShowLoginGUIWithNPA();
			return;
		}

		siteID = packet.site_user_id;
		StartSession(result);
	}

	/// <summary>
	/// Takes the session the server opened, starts the keep-alive, enters the lobby scene and asks there for the
	/// lord's data.
	/// </summary>
	private void StartSession(Result_LOGIN result)
	{
		SetAuth(result.lord_idx, result.access_code);
		// The flag must be set before the coroutine starts, since SendLiveLoop checks it first and
		// would end at once otherwise.
		isEnableLivePacket = true;
		StartCoroutine(SendLiveLoop());
		GameApp.instance.ChangeScene(GameSceneType.Login);
		SendGetMyInfo();
	}

	private IEnumerator SendLiveLoop()
	{
		while (isEnableLivePacket)
		{
			// The first LIVE packet goes out after a full 60 seconds, and the realtime wait
			// ignores Time.timeScale. The flag is checked only before each wait, so once
			// ReturnToTitle clears it, one more LIVE can still be sent when the current wait ends.
			yield return new WaitForSecondsRealtime(LivePacketIntervalSecond);
			SendLive();
		}
	}

	private void OnLogOut(string postString, string responseString)
	{
		Packet_LOGOUT packet = UtilFunc.JsonDeserialize<Packet_LOGOUT>(postString);
		Result_LOGOUT result = ParseRecievePacket<Result_LOGOUT>(packet, responseString);

		if (result.ERROR != ErrorCodes.SUCCESS)
		{
			AlarmManager.instance.AlarmServerMessage(result.CMD, result);
			return;
		}

		ReturnToTitle();
	}

	/// <summary>Ends the session: the auth is dropped, a reserved server node is taken and the title scene is entered.</summary>
	private void ReturnToTitle()
	{
		Clear();
		isEnableLivePacket = false;
		// A server node reserved during the session takes effect only here, and the reservation is
		// cleared so it applies once.
		if (GameConfig.instance.reservedServerNode != VALRITOServerNode.None)
		{
			GameConfig.instance.serverNode = GameConfig.instance.reservedServerNode;
			GameConfig.instance.reservedServerNode = VALRITOServerNode.None;
		}
		GameApp.instance.ChangeScene(GameSceneType.Title);
	}

	private void OnChangeTimeZone(string postString, string responseString)
	{
		Packet_CHANGE_COUNTRY packet = UtilFunc.JsonDeserialize<Packet_CHANGE_COUNTRY>(postString);
		Result_CHANGE_COUNTRY result = ParseRecievePacket<Result_CHANGE_COUNTRY>(packet, responseString);

		if (result.ERROR != ErrorCodes.SUCCESS)
		{
			AlarmManager.instance.AlarmServerMessage(result.CMD, result);
			return;
		}

		// The new offset comes from the sent packet's zone_offset and is applied only after the
		// server accepts it.
		UtilFunc.SetGameTimeZoneOffset(packet.zone_offset);
	}

	private void OnUnregister(string postString, string responseString)
	{
		Packet_UNREGISTER packet = UtilFunc.JsonDeserialize<Packet_UNREGISTER>(postString);
		Result_UNREGISTER result = ParseRecievePacket<Result_UNREGISTER>(packet, responseString);

		if (result.ERROR != ErrorCodes.SUCCESS)
		{
			AlarmManager.instance.AlarmServerMessage(result.CMD, result);
			return;
		}

		ReturnToTitle();
	}

	private void OnUnregisterCancel(string postString, string responseString)
	{
		Packet_UNREGISTER_CANCEL packet = UtilFunc.JsonDeserialize<Packet_UNREGISTER_CANCEL>(postString);
		Result_UNREGISTER_CANCEL result = ParseRecievePacket<Result_UNREGISTER_CANCEL>(packet, responseString);

		if (result.ERROR != ErrorCodes.SUCCESS)
		{
			AlarmManager.instance.AlarmServerMessage(result.CMD, result);
			return;
		}

		// After an unregister is cancelled, the client logs in again automatically.
		TryAutoLogin();
	}

	private void CancelAllLocalPush()
	{
		// Each scheduled local notification is cancelled by its id; the id list itself is not
		// changed.
		foreach (int id in localPushIds)
			IXMERO.Notifications.Local.GetInstance().Cancel(id);
	}
	#endregion

	#region Senders other files call
	public bool SendGetEventCoinEvent()
	{
		var packet = new Packet_GET_EVENT_COIN_EVENT_TABLE();
		packet.event_coin_time_idx = EventManager.instance.eventCoinEventTableIdx;
		return _Send(NetworkDefine.urlGameServer, packet, OnGetEventCoinEventTable);
	}

	public bool SendGetGuildLoginInfo()
	{
		// This sends the same GET_MY_GUILD_INFO packet as the next method; only the reply handler
		// differs.
		return _Send(NetworkDefine.urlGameServer, new Packet_GET_MY_GUILD_INFO(), OnGetGuildLoginInfo);
	}

	public bool SendGetMyGuildReRequestInfomation()
	{
		return _Send(NetworkDefine.urlGameServer, new Packet_GET_MY_GUILD_INFO(), OnGetMyGuildReRequestInfomation);
	}

	public bool SendGetAttendanceRewardList(int localCacheIndex)
	{
		var packet = new Packet_GET_ATTENDANCE_GUILD_LIST();
		packet.attendance_guild_time_idx = localCacheIndex;
		return _Send(NetworkDefine.urlGameServer, packet, OnGetAttendanceReward);
	}

	public bool SendModifyMessageGuild(long selectedLordIdx, int manageIdx, string message)
	{
		// This uses the same REQ_MANAGE_GUILD packet as SendGuildMasterRequestManage, but adds a
		// message, takes the manage index as a raw int and uses its own reply handler.
		var packet = new Packet_REQ_MANAGE_GUILD();
		packet.selected_lord_idx = selectedLordIdx;
		packet.manage_idx = manageIdx;
		packet.guild_message = message;
		return _Send(NetworkDefine.urlGameServer, packet, OnGetModifyMessageGuild);
	}

	public bool SendGetRecommendGuildListAfterLeaveGuild()
	{
		return _Send(NetworkDefine.urlGameServer, new Packet_REQ_SEARCH_GUILD(), OnGetRecommendGuildListAfterLeaveGuild);
	}

	/// <summary>The guild of a lord being visited: from the friend list (0) or from PVP (1).</summary>
	public bool SendRequestUnknownUserGuildInfo(long lordIdx, int visitFrom)
	{
		var packet = new Packet_GET_FRIEND_GUILD_INFO();
		packet.req_lord_idx = lordIdx;
		// Any visitFrom other than 0 takes the PVP handler, not only 1.
		if (visitFrom == 0)
			return _Send(NetworkDefine.urlGameServer, packet, OnGetRequestFriendGuildInfo);
		return _Send(NetworkDefine.urlGameServer, packet, OnGetRequestPvpGuildInfo);
	}
	#endregion
}
