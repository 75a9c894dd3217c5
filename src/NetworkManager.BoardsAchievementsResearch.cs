/*
 * Handles server replies for the live and test checks, the dungeon and hero strategy boards, daily
 * and permanent achievements, and the laboratory (research) state. Each handler deserializes the
 * request JSON it had posted, passes it with the raw response to ParseRecievePacket, and on a
 * non-success error either raises an alarm or fires a failure event, then stops. On success it
 * writes the reply into the matching singleton manager and then fires a success event, continues
 * the login sequence through networkContentHelper.ProcessLogin, or sends the next request. The
 * dungeon and hero board handlers share the same helpers and differ only in the content manager
 * and the tracking event they use.
 */
using System;
using UnityEngine;
using NPA;
using IXMERO.Tracking;
using System.Collections.Generic;

public partial class NetworkManager : MonoBehaviour, INPListener
{	
	/// <summary>
	/// Reacts only when the server answers with ERROR_UNDER_CONSTRUCTION; success and every other
	/// code fall through to the early return with no effect.
	/// </summary>
	private void OnLive(string postString, string responseString)
	{
		var sendData = UtilFunc.JsonDeserialize<Packet_LIVE>(postString);
		var resultPacket = ParseRecievePacket<ResultPacket>(sendData, responseString);

		if (resultPacket.ERROR != ErrorCodes.ERROR_UNDER_CONSTRUCTION)
			return;

		// The live flag is cleared before the scene checks, so it is turned off even when no alarm
		// is shown (no GameApp yet, or a dungeon scene is running).
		instance.isEnableLivePacket = false;

		if (GameApp.instance == null)
			return;

		if (GameApp.instance.gameSceneType == GameSceneType.Dungeon)
			return;

		AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
	}

	/// <summary>
	/// Only a failed test reply has an effect (an alarm); a successful one is parsed and then
	/// ignored.
	/// </summary>
	private void OnTest(string postString, string responseString)
	{
		var sendData = UtilFunc.JsonDeserialize<Packet_TEST>(postString);
		var resultPacket = ParseRecievePacket<ResultPacket>(sendData, responseString);

		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
			return;
		}
	}

	#region dungeon board

	/// <summary>
	/// Reads one page of a dungeon board: the best entries plus the regular entries, merged into
	/// DungeonBoardContentManager under the dg_code from the request.
	/// </summary>
	private void OnReadDungeonBoardContents(string postString, string responseString)
	{
		// Sets the packet lock's waitingServerTime to 3 before the reply is handled, on both the
		// failure and the success paths.
		PacketLockManager.instance.waitingServerTime = 3f;

		var sendData = UtilFunc.JsonDeserialize<Packet_READ_DUNGEON_BOARD>(postString);
		var resultPacket = ParseRecievePacket<Result_READ_DUNGEON_BOARD>(sendData, responseString);

		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			EventGenerator.instance.UpdateDungeonBoardNetwork(BoardNetworkEventType.ReadBoardContentsFailed, resultPacket.ERROR);
			return;
		}

		// Uses the dg_code from the request, not from the reply, so the board key is always the
		// one that was asked for.
		OnReadBoardContents(DungeonBoardContentManager.instance, sendData.dg_code, resultPacket.top_list, resultPacket.board_list);

		EventGenerator.instance.UpdateDungeonBoardNetwork(BoardNetworkEventType.ReadBoardContentsSucceeded, ErrorCodes.SUCCESS);
	}

	/// <summary>
	/// Merges a read result into a board's cache: every best entry is upserted with isBest true, at
	/// most the first ten regular entries are upserted with isBest false, the paging id is stored,
	/// and the board is sorted and de-duplicated. Null entries and entries in either deleted state
	/// are skipped, not removed.
	/// </summary>
	private void OnReadBoardContents(BoardContentBaseManager boardContentManager, string boardCode, List<BoardContents> rawBoardBestContents, List<BoardContents> rawBoardContents)
	{
		if (boardContentManager == null || string.IsNullOrEmpty(boardCode))
			return;

		// Holds the cached entry found for the current row; it is reassigned on every row.
		BoardBaseContent boardContent = null;
		// Stays -1 unless the regular list holds more than ten entries.
		long prevContentId = -1;

		if (rawBoardBestContents != null)
		{
			for (int i = 0; i < rawBoardBestContents.Count; i++)
			{
				if (rawBoardBestContents[i] == null)
					continue;

				if (rawBoardBestContents[i].state == BoardState.DeleteSelf || rawBoardBestContents[i].state == BoardState.DeleteAdmin)
					continue;

				// Looks up an existing best entry by idx; if one exists it is updated in place,
				// otherwise a new best entry is added, so a repeated read refreshes rather than
				// duplicates.
				boardContent = boardContentManager.GetBoardContent(boardCode, rawBoardBestContents[i].idx, true);
				if (boardContent != null)
				{ boardContent.Update(rawBoardBestContents[i], true); }
				else
				{ boardContentManager.AddBoardContent(boardCode, new BoardBaseContent(rawBoardBestContents[i], true)); }
			}
		}

		if (rawBoardContents != null)
		{
			// Caps the regular list at ten rows. With 12 rows returned, rows 0 to 9 are stored and
			// rows 10 and 11 are not.
			for (int i = 0, count = Mathf.Min(10, rawBoardContents.Count); i < count; i++)
			{
				if (rawBoardContents[i] == null)
					continue;

				if (rawBoardContents[i].state == BoardState.DeleteSelf || rawBoardContents[i].state == BoardState.DeleteAdmin)
					continue;

				boardContent = boardContentManager.GetBoardContent(boardCode, rawBoardContents[i].idx, false);
				if (boardContent != null)
				{ boardContent.Update(rawBoardContents[i], false); }
				else
				{ boardContentManager.AddBoardContent(boardCode, new BoardBaseContent(rawBoardContents[i], false)); }
			}

			// With more than ten rows, the idx of the last row in the list becomes the next-page
			// id; with 11 rows that is the eleventh row, which itself was not stored. With ten or
			// fewer rows, -1 is passed.
			if (rawBoardContents.Count > 10)
				prevContentId = rawBoardContents[rawBoardContents.Count - 1].idx;
		}

		// The next-page id is set before sorting, and it is written even when -1, replacing any
		// earlier value for this board.
		boardContentManager.SetNextBoardContentId(boardCode, prevContentId);

		// Runs after all upserts, so entries added from both lists are ordered and de-duplicated
		// together.
		boardContentManager.SortAndDistinct(boardCode);
	}

	/// <summary>
	/// Applies a like on the dungeon board: the returned rows refresh the cached entries, then a
	/// success event and an upvote tracking event are sent.
	/// </summary>
	private void OnLikeDungeonBoardContent(string postString, string responseString)
	{
		var sendData = UtilFunc.JsonDeserialize<Packet_LIKEIT_DUNGEON_BOARD>(postString);
		var resultPacket = ParseRecievePacket<Result_LIKEIT_DUNGEON_BOARD>(sendData, responseString);

		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			EventGenerator.instance.UpdateDungeonBoardNetwork(BoardNetworkEventType.LikeBoardContentFailed, resultPacket.ERROR);
			return;
		}

		OnUpdateBoardContent(DungeonBoardContentManager.instance, sendData.dg_code, resultPacket.board_list);

		EventGenerator.instance.UpdateDungeonBoardNetwork(BoardNetworkEventType.LikeBoardContentSucceeded, ErrorCodes.SUCCESS);
		
		new AdventureActivityEvent ("upvote_strategy").Send ();
	}

	/// <summary>
	/// Applies a report using the same request and reply types as a like; only the events and the
	/// downvote tracking name differ.
	/// </summary>
	private void OnReportDungeonBoardContent(string postString, string responseString)
	{
		var sendData = UtilFunc.JsonDeserialize<Packet_LIKEIT_DUNGEON_BOARD>(postString);
		var resultPacket = ParseRecievePacket<Result_LIKEIT_DUNGEON_BOARD>(sendData, responseString);

		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			EventGenerator.instance.UpdateDungeonBoardNetwork(BoardNetworkEventType.ReportBoardContentFailed, resultPacket.ERROR);
			return;
		}

		OnUpdateBoardContent(DungeonBoardContentManager.instance, sendData.dg_code, resultPacket.board_list);

		EventGenerator.instance.UpdateDungeonBoardNetwork(BoardNetworkEventType.ReportBoardContentSucceeded, ErrorCodes.SUCCESS);
		
		new AdventureActivityEvent ("downvote_strategy").Send ();
	}

	/// <summary>
	/// Refreshes entries that are already cached and never adds new ones; rows without a cached
	/// match change nothing. Deleted-state rows are not filtered here, unlike in the read and
	/// register helpers.
	/// </summary>
	private void OnUpdateBoardContent(BoardContentBaseManager boardContentManager, string boardCode, List<BoardContents> rawBoardContents)
	{
		if (boardContentManager == null || string.IsNullOrEmpty(boardCode))
			return;

		if (rawBoardContents == null)
			return;

		List<BoardBaseContent> boardContentList = null;

		for (int i = 0; i < rawBoardContents.Count; i++)
		{
			if (rawBoardContents[i] == null)
				continue;

			// An idx can match both a best copy and a regular copy; each match is updated with its
			// own isBestContent flag, so a best entry stays best.
			boardContentList = boardContentManager.FindBoardContents(boardCode, rawBoardContents[i].idx);
			// The lambda captures i, but ForEach runs synchronously inside this iteration, so each
			// call sees the current row.
			boardContentList.ForEach(e => { e.Update(rawBoardContents[i], e.isBestContent); });
		}
	}

	/// <summary>
	/// Adds a newly posted strategy to the dungeon board cache from the rows in the reply, then
	/// sends the success event and the submit tracking event.
	/// </summary>
	private void OnRegisterDungeonBoardContent(string postString, string responseString)
	{
		var sendData = UtilFunc.JsonDeserialize<Packet_REGISTER_DUNGEON_BOARD>(postString);
		var resultPacket = ParseRecievePacket<Result_REGISTER_DUNGEON_BOARD>(sendData, responseString);

		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			EventGenerator.instance.UpdateDungeonBoardNetwork(BoardNetworkEventType.RegisterBoardContentFailed, resultPacket.ERROR);
			return;
		}

		OnRegisterBoardContent(DungeonBoardContentManager.instance, sendData.dg_code, resultPacket.board_list);

		EventGenerator.instance.UpdateDungeonBoardNetwork(BoardNetworkEventType.RegisterBoardContentSucceeded, ErrorCodes.SUCCESS);
		
		new AdventureActivityEvent ("submit_strategy").Send ();
	}

	/// <summary>
	/// Upserts the returned rows as regular (not best) entries with no ten-row cap and no change to
	/// the paging id, skipping null and deleted-state rows, then sorts and de-duplicates the board.
	/// </summary>
	private void OnRegisterBoardContent(BoardContentBaseManager boardContentManager, string boardCode, List<BoardContents> rawBoardContents)
	{
		if (boardContentManager == null || string.IsNullOrEmpty(boardCode))
			return;

		if (rawBoardContents == null)
			return;

		BoardBaseContent boardContent = null;

		for (int i = 0; i < rawBoardContents.Count; i++)
		{
			if (rawBoardContents[i] == null)
				continue;

			if (rawBoardContents[i].state == BoardState.DeleteSelf || rawBoardContents[i].state == BoardState.DeleteAdmin)
				continue;

			boardContent = boardContentManager.GetBoardContent(boardCode, rawBoardContents[i].idx, false);
			if (boardContent != null)
			{ boardContent.Update(rawBoardContents[i], false); }
			else
			{ boardContentManager.AddBoardContent(boardCode, new BoardBaseContent(rawBoardContents[i], false)); }
		}

		boardContentManager.SortAndDistinct(boardCode);
	}

	/// <summary>
	/// Removes the entry named by board_idx in the request once the server confirms; the reply body
	/// itself is not read beyond its error code.
	/// </summary>
	private void OnDeleteDungeonBoardContent(string postString, string responseString)
	{
		var sendData = UtilFunc.JsonDeserialize<Packet_DEL_DUNGEON_BOARD>(postString);
		var resultPacket = ParseRecievePacket<Result_DelDungeonBoard>(sendData, responseString);

		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			EventGenerator.instance.UpdateDungeonBoardNetwork(BoardNetworkEventType.DeleteBoardContentFailed, resultPacket.ERROR);
			return;
		}

		DungeonBoardContentManager.instance.RemoveBoardContent(sendData.dg_code, sendData.board_idx);

		EventGenerator.instance.UpdateDungeonBoardNetwork(BoardNetworkEventType.DeleteBoardContentSucceeded, ErrorCodes.SUCCESS);
	}

	#endregion

	#region hero board

	/// <summary>
	/// Same flow as the dungeon board read, but the rows go into HeroBoardContentManager; the
	/// request and reply types and the dungeon board network events are shared, and dg_code serves
	/// as the hero board key.
	/// </summary>
	private void OnReadHeroBoardContents(string postString, string responseString)
	{
		PacketLockManager.instance.waitingServerTime = 3f;

		var sendData = UtilFunc.JsonDeserialize<Packet_READ_DUNGEON_BOARD>(postString);
		var resultPacket = ParseRecievePacket<Result_READ_DUNGEON_BOARD>(sendData, responseString);

		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			EventGenerator.instance.UpdateDungeonBoardNetwork(BoardNetworkEventType.ReadBoardContentsFailed, resultPacket.ERROR);
			return;
		}

		OnReadBoardContents(HeroBoardContentManager.instance, sendData.dg_code, resultPacket.top_list, resultPacket.board_list);

		EventGenerator.instance.UpdateDungeonBoardNetwork(BoardNetworkEventType.ReadBoardContentsSucceeded, ErrorCodes.SUCCESS);
	}

	/// <summary>
	/// Hero counterpart of the dungeon like; only the manager and the HeroActivityEvent tracking
	/// type differ.
	/// </summary>
	private void OnLikeHeroBoardContent(string postString, string responseString)
	{
		var sendData = UtilFunc.JsonDeserialize<Packet_LIKEIT_DUNGEON_BOARD>(postString);
		var resultPacket = ParseRecievePacket<Result_LIKEIT_DUNGEON_BOARD>(sendData, responseString);

		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			EventGenerator.instance.UpdateDungeonBoardNetwork(BoardNetworkEventType.LikeBoardContentFailed, resultPacket.ERROR);
			return;
		}

		OnUpdateBoardContent(HeroBoardContentManager.instance, sendData.dg_code, resultPacket.board_list);

		EventGenerator.instance.UpdateDungeonBoardNetwork(BoardNetworkEventType.LikeBoardContentSucceeded, ErrorCodes.SUCCESS);
		
		new HeroActivityEvent ("upvote_strategy").Send ();
	}

	/// <summary>
	/// Hero counterpart of the dungeon report, sharing the like packet types.
	/// </summary>
	private void OnReportHeroBoardContent(string postString, string responseString)
	{
		var sendData = UtilFunc.JsonDeserialize<Packet_LIKEIT_DUNGEON_BOARD>(postString);
		var resultPacket = ParseRecievePacket<Result_LIKEIT_DUNGEON_BOARD>(sendData, responseString);

		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			EventGenerator.instance.UpdateDungeonBoardNetwork(BoardNetworkEventType.ReportBoardContentFailed, resultPacket.ERROR);
			return;
		}

		OnUpdateBoardContent(HeroBoardContentManager.instance, sendData.dg_code, resultPacket.board_list);

		EventGenerator.instance.UpdateDungeonBoardNetwork(BoardNetworkEventType.ReportBoardContentSucceeded, ErrorCodes.SUCCESS);
		
		new HeroActivityEvent ("downvote_strategy").Send ();
	}

	/// <summary>
	/// Hero counterpart of the dungeon register, adding returned rows to HeroBoardContentManager.
	/// </summary>
	private void OnRegisterHeroBoardContent(string postString, string responseString)
	{
		var sendData = UtilFunc.JsonDeserialize<Packet_REGISTER_DUNGEON_BOARD>(postString);
		var resultPacket = ParseRecievePacket<Result_REGISTER_DUNGEON_BOARD>(sendData, responseString);

		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			EventGenerator.instance.UpdateDungeonBoardNetwork(BoardNetworkEventType.RegisterBoardContentFailed, resultPacket.ERROR);
			return;
		}

		OnRegisterBoardContent(HeroBoardContentManager.instance, sendData.dg_code, resultPacket.board_list);

		EventGenerator.instance.UpdateDungeonBoardNetwork(BoardNetworkEventType.RegisterBoardContentSucceeded, ErrorCodes.SUCCESS);
		
		new HeroActivityEvent ("submit_strategy").Send ();
	}

	/// <summary>
	/// Hero counterpart of the dungeon delete, removing board_idx from HeroBoardContentManager.
	/// </summary>
	private void OnDeleteHeroBoardContent(string postString, string responseString)
	{
		var sendData = UtilFunc.JsonDeserialize<Packet_DEL_DUNGEON_BOARD>(postString);
		var resultPacket = ParseRecievePacket<Result_DelDungeonBoard>(sendData, responseString);

		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			EventGenerator.instance.UpdateDungeonBoardNetwork(BoardNetworkEventType.DeleteBoardContentFailed, resultPacket.ERROR);
			return;
		}

		HeroBoardContentManager.instance.RemoveBoardContent(sendData.dg_code, sendData.board_idx);

		EventGenerator.instance.UpdateDungeonBoardNetwork(BoardNetworkEventType.DeleteBoardContentSucceeded, ErrorCodes.SUCCESS);
	}

	#endregion

	#region achievement
	/// <summary>
	/// Login step for daily achievements. ProcessLogin is called on both the failure and the
	/// success paths, so the login sequence continues even when this reply fails.
	/// </summary>
	private void OnUpdateDailyAchievementsWhenLogin(string postString, string responseString)
	{
		var sendData = UtilFunc.JsonDeserialize<Packet_UPDATE_ACHIEVE_DAILY_LIST>(postString);
		var resultPacket = ParseRecievePacket<Result_UPDATE_ACHIEVE_DAILY_LIST>(sendData, responseString);

		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
			networkContentHelper.ProcessLogin();
			return;
		}

		// The point total is stored before any list is touched, so it is applied even when
		// achieve_list is null.
		AchievementManager.instance.SetAchievementPoint(resultPacket.achieve_point);

		// Append achievements if the new ones are created.
		foreach (var desc in AchieveDataManager.instance.data)
		{
			// Seeds the daily tab with the first-order entry of each daily achievement defined in
			// AchieveDataManager; entries whose managedId fails Global.IsValidValue are not added.
			if ((int)AchievementType.Daily == desc.achieveTap && 1 == desc.achieveOrder)
			{
				var achieve = new Achievement(desc.achieveNumber);
				if (Global.IsValidValue(achieve.managedId))
					AchievementManager.instance.AddAchievement((AchievementType)desc.achieveTap, achieve);
			}
		}

		if (resultPacket.achieve_list != null)
		{
			foreach (AchieveLoginList achieveLoginList in resultPacket.achieve_list)
			{
				// The server's count_type string is turned into a managed id by
				// DataFunc.ConvertHexU32; rows whose id has no data entry are skipped, and rows
				// with data but no held achievement are ignored.
				int managedId = DataFunc.ConvertHexU32(achieveLoginList.count_type);
				// Check the achievement exists.
				var desc = AchieveDataManager.instance.GetDataByManagedAchievementId(managedId);
				if (desc == null)
					continue;

				var achievement = AchievementManager.instance.GetAchievementByManagedSubjectId(AchievementType.Daily, managedId);
				if (achievement != null)
					achievement.Update(achieveLoginList);
			}

			// Sort the container after updating the data.
			AchievementManager.instance.Sort(AchievementType.Daily);
		}

		// Reached only on success, after the daily tab has been sorted.
		networkContentHelper.ProcessLogin();
	}

	/// <summary>
	/// Login step for permanent achievements: seeds every non-daily tab, copies three lord
	/// counters, applies in-progress and completed lists, sorts every tab, and then continues the
	/// login sequence; the failure path also calls ProcessLogin.
	/// </summary>
	private void OnUpdatePermanentAchievementsWhenLogin(string postString, string responseString)
	{
		var sendData = UtilFunc.JsonDeserialize<Packet_GET_ACHIEVE_PERMANENT_LIST>(postString);
		var resultPacket = ParseRecievePacket<Result_GET_ACHIEVE_PERMANENT_LIST>(sendData, responseString);

		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
			networkContentHelper.ProcessLogin();
			return;
		}

		AchievementManager.instance.SetAchievementPoint(resultPacket.achieve_point);

		// Append achievements if the new ones are created.
		foreach (var desc in AchieveDataManager.instance.data)
		{
			// The mirror of the daily seeding: first-order entries of every tab except Daily.
			if ((int)AchievementType.Daily != desc.achieveTap && 1 == desc.achieveOrder)
			{
				var achieve = new Achievement(desc.achieveNumber);
				if (Global.IsValidValue(achieve.managedId))
					AchievementManager.instance.AddAchievement((AchievementType)desc.achieveTap, achieve);
			}
		}

		if (resultPacket.permanent_ing_list != null)
		{
			foreach (var permanentIng in resultPacket.permanent_ing_list)
			{
				// Only the lord counter copy is inside the try; an exception there is swallowed
				// and the row still goes on to the achievement update below.
				try
				{
					// Three specific p_type codes map to three lord counters, and each counter is
					// only raised, never lowered. For example, a stored count of 40 and a p_count
					// of 35 leave 40.
					if (permanentIng != null && Global.IsValidValue(permanentIng.p_type))
					{
						if (permanentIng.p_type.Equals("5006"))
						{
							if (LordUserManager.instance.lordUser.attendanceTotalCount < permanentIng.p_count)
								LordUserManager.instance.lordUser.attendanceTotalCount = permanentIng.p_count;
						}
						else if (permanentIng.p_type.Equals("2002"))
						{
							if (LordUserManager.instance.lordUser.pvpTotalWinCount < permanentIng.p_count)
								LordUserManager.instance.lordUser.pvpTotalWinCount = permanentIng.p_count;
						}
						else if (permanentIng.p_type.Equals("2004"))
						{
							if (permanentIng.p_count > LordUserManager.instance.lordUser.dbWinTotalCount)
								LordUserManager.instance.lordUser.dbWinTotalCount = permanentIng.p_count;
						}
					}
				}
				catch (Exception){}

				// The managed id comes from p_type and p_order joined as strings before
				// conversion, so each order of the same type has its own id.
				int managedId = DataFunc.ConvertHexU32(permanentIng.p_type + permanentIng.p_order);
				// Check the achievement exists.
				var data = AchieveDataManager.instance.GetDataByManagedAchievementId(managedId);
				if (data == null)
					continue;

				// The tab comes from the row's tap_idx here, while completed codes below take it
				// from their first character.
				AchievementType tapAchievementType = (AchievementType)permanentIng.tap_idx;
				var achievement = AchievementManager.instance.GetAchievementByManagedSubjectId(tapAchievementType, managedId);
				if (achievement != null)
					achievement.UpdateAsNotRewarded(permanentIng);
			}
		}

		if (resultPacket.permanent_completion_list != null)
		{
			foreach (var permanentId in resultPacket.permanent_completion_list)
			{
				int managedId = DataFunc.ConvertHexU32(permanentId);

				var data = AchieveDataManager.instance.GetDataByManagedAchievementId(managedId);
				if (data == null)
					continue;

				// The tab is the first character of the completion code, converted with the same
				// function used for the full code.
				AchievementType tapAchievementType = (AchievementType)DataFunc.ConvertHexU32(permanentId.Substring(0, 1));
				var achievement = AchievementManager.instance.GetAchievementByManagedSubjectId(tapAchievementType, managedId);
				if (achievement != null)
				{
					// Only applies completion when the held achievement's order is not past the
					// completed one. For example, a held order 3 with a completed order 2 is left
					// as is; a held order 2 with a completed order 2 or 3 is marked rewarded.
					if (achievement.desc.achieveOrder <= data.achieveOrder)
						achievement.UpdateAsRewarded(data);
				}
			}
		}

		// Sorts all tabs at once, since seeding and both lists can touch any non-daily tab.
		AchievementManager.instance.SortAll();

		
		networkContentHelper.ProcessLogin();
	}

	/// <summary>
	/// Refreshes daily achievements outside login and reports the outcome through the achievement
	/// network event instead of the login sequence.
	/// </summary>
	private void OnGetDailyAchievements(string postString, string responseString)
	{
		// Set the wait time.
		PacketLockManager.instance.waitingServerTime = 3f;

		var sendData = UtilFunc.JsonDeserialize<Packet_GET_ACHIEVE_DAILY_LIST>(postString);
		var resultPacket = ParseRecievePacket<Result_GET_ACHIEVE_DAILY_LIST>(sendData, responseString);

		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
			EventGenerator.instance.UpdateAchievementNetwork(AchievementNetworkEventType.GetAchievementsFailed, resultPacket.ERROR);
			return;
		}

		AchievementManager.instance.SetAchievementPoint(resultPacket.achieve_point);

		if (resultPacket.achieve_list != null)
		{
			foreach (AchieveList achieveList in resultPacket.achieve_list)
			{
				int managedId = DataFunc.ConvertHexU32(achieveList.count_type);
				// Check the achievement exists.
				var desc = AchieveDataManager.instance.GetDataByManagedAchievementId(managedId);
				if (desc == null)
					continue;

				var achievement = AchievementManager.instance.GetAchievementByManagedSubjectId(AchievementType.Daily, managedId);
				if (achievement != null)
					achievement.Update(achieveList);
			}

			// Sort the container after updating the data.
			AchievementManager.instance.Sort(AchievementType.Daily);
		}

		EventGenerator.instance.UpdateAchievementNetwork(AchievementNetworkEventType.GetAchievementsSucceeded, ErrorCodes.SUCCESS);
	}

	/// <summary>
	/// Refreshes permanent achievements outside login; unlike the login version it does not seed
	/// tabs or touch the lord counters.
	/// </summary>
	private void OnGetPermanentAchievements(string postString, string responseString)
	{

		// Set the wait time.
		PacketLockManager.instance.waitingServerTime = 3f;

		var sendData = UtilFunc.JsonDeserialize<Packet_GET_ACHIEVE_PERMANENT_LIST>(postString);
		var resultPacket = ParseRecievePacket<Result_GET_ACHIEVE_PERMANENT_LIST>(sendData, responseString);

		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
			EventGenerator.instance.UpdateAchievementNetwork(AchievementNetworkEventType.GetAchievementsFailed, resultPacket.ERROR);
			return;
		}

		AchievementManager.instance.SetAchievementPoint(resultPacket.achieve_point);

		if (resultPacket.permanent_ing_list != null)
		{
			foreach (AchievePermanentList achieveList in resultPacket.permanent_ing_list)
			{
				// Built the same way as at login: p_type and p_order joined, then converted.
				int managedId = DataFunc.ConvertHexU32(achieveList.p_type + achieveList.p_order);
				// Check the achievement exists.
				var desc = AchieveDataManager.instance.GetDataByManagedAchievementId(managedId);
				if (desc == null)
					continue;

				AchievementType tapAchievementType = (AchievementType)achieveList.tap_idx;
				var achievement = AchievementManager.instance.GetAchievementByManagedSubjectId(tapAchievementType, managedId);
				if (achievement != null)
					achievement.UpdateAsNotRewarded(achieveList);
			}
		}

		if (resultPacket.permanent_completion_list != null)
		{
			foreach (var permanentId in resultPacket.permanent_completion_list)
			{
				int managedId = DataFunc.ConvertHexU32(permanentId);
				// Check the achievement exists.
				var data = AchieveDataManager.instance.GetDataByManagedAchievementId(managedId);
				if (data == null)
					continue;

				// The first character of the completion code selects the tab, as at login.
				AchievementType tapAchievementType = (AchievementType)DataFunc.ConvertHexU32(permanentId.Substring(0, 1));
				var achievement = AchievementManager.instance.GetAchievementByManagedSubjectId(tapAchievementType, managedId);
				if (achievement != null)
				{
					if (achievement.desc.achieveOrder <= data.achieveOrder)
						achievement.UpdateAsRewarded(data);
				}
			}
		}

		// Apply the changes.
		if (sendData.acv_tap == 0)
			AchievementManager.instance.SortAll();
		else
			AchievementManager.instance.Sort((AchievementType)sendData.acv_tap);

		EventGenerator.instance.UpdateAchievementNetwork(AchievementNetworkEventType.GetAchievementsSucceeded, ErrorCodes.SUCCESS);
	}

	/// <summary>
	/// Applies the daily reply and then chains a permanent request with tab 0. No success event is
	/// sent here; the permanent reply sends it and sorts every tab.
	/// </summary>
	private void OnGetAllAchievements(string postString, string responseString)
	{
		var sendData = UtilFunc.JsonDeserialize<Packet_GET_ACHIEVE_DAILY_LIST>(postString);
		var resultPacket = ParseRecievePacket<Result_GET_ACHIEVE_DAILY_LIST>(sendData, responseString);

		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
			EventGenerator.instance.UpdateAchievementNetwork(AchievementNetworkEventType.GetAchievementsFailed, resultPacket.ERROR);
			return;
		}

		AchievementManager.instance.SetAchievementPoint(resultPacket.achieve_point);
		
		if (null != resultPacket.achieve_list)
		{
			foreach (AchieveList achieveList in resultPacket.achieve_list)
			{
				int managedId = DataFunc.ConvertHexU32(achieveList.count_type);
				// Check the achievement exists.
				var desc = AchieveDataManager.instance.GetDataByManagedAchievementId(managedId);
				if (desc == null)
					continue;

				var achievement = AchievementManager.instance.GetAchievementByManagedSubjectId(AchievementType.Daily, managedId);
				if (achievement != null)
					achievement.Update(achieveList);
			}

			// Sort the container after updating the data.
			AchievementManager.instance.Sort(AchievementType.Daily);
		}
		// Sent only after a successful daily reply; a failed daily reply stops the chain.
		instance.SendGetPermanentAchievements(0);
	}




	/// <summary>
	/// Claims the reward for one achievement and then queues notifications for any permanent
	/// achievements the claim completed.
	/// </summary>
	private void OnReqAchievementReward(string postString, string responseString)
	{
		var sendData = UtilFunc.JsonDeserialize<Packet_REQ_REWARD_ACHIEVE>(postString);
		var resultPacket = ParseRecievePacket<Result_REQ_REWARD_ACHIEVE>(sendData, responseString);

		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			EventGenerator.instance.UpdateAchievementNetwork(AchievementNetworkEventType.GetAchievementRewardFailed, resultPacket.ERROR);
			return;
		}

		// The tab is the first character of acv_code and the managed id is the whole code, both
		// taken from the request.
		var achievementType = (AchievementType)DataFunc.ConvertHexU32(sendData.acv_code.Substring(0, 1));
		int managedId = DataFunc.ConvertHexU32(sendData.acv_code);

		AchievementManager.instance.TakeAndApplyReward(achievementType, managedId, resultPacket);

		bool isEnqueued = false;
		// Collects each tab touched by a newly completed permanent achievement once, so each is
		// sorted only once below.
		List<AchievementType> set = new List<AchievementType>();

		if (resultPacket.permanent_achieve_arr != null)
		{
			foreach (PermanentAchieve permanentAchieve in resultPacket.permanent_achieve_arr)
			{
				if (permanentAchieve.permanent_achieve == true)
				{
					// Each completed entry marks its achievement as subjected and queues the
					// result for the notification manager.
					SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(permanentAchieve.acv_permanent_code)));
					isEnqueued = true;

					// Register the type(to update) to the set.
					achievementType = (AchievementType)DataFunc.ConvertHexU32(permanentAchieve.acv_permanent_code.Substring(0, 1));
					if (!set.Contains(achievementType))
						set.Add(achievementType);
				}
			}
		}

		// Sorting and Notify run only when something was queued, and Notify runs once after all
		// tabs are sorted.
		if (isEnqueued)
		{
			foreach (var tapAchievemetnType in set)
				AchievementManager.instance.Sort(tapAchievemetnType);

			SystemNotificationManager.instance.Notify();
		}

		EventGenerator.instance.UpdateAchievementNetwork(AchievementNetworkEventType.GetAchievementRewardSucceeded, ErrorCodes.SUCCESS);
	}
	#endregion

	/// <summary>
	/// Confirms account registration: on success it saves the lord ID under
	/// Global.tagRegisteredAccountInfo with ES2, then queues notifications for permanent
	/// achievements the server reports as completed.
	/// </summary>
	private void OnReqAchievePermanentAccount(string postString, string responseString)
	{
		var sendData = UtilFunc.JsonDeserialize<Packet_REQ_ACHIEVE_PERMANENT_ACCOUNT>(postString);
		var resultPacket = ParseRecievePacket<Result_REQ_ACHIEVE_PERMANENT_ACCOUNT>(sendData, responseString);

		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
			return;
		} 

		// The save happens before the achievement list is read, so it is kept even if nothing is
		// queued.
		ES2.Save(LordUserManager.instance.lordData.lordID, Global.tagRegisteredAccountInfo);

		bool isEnqueued = false;

		if (resultPacket.permanent_achieve_arr != null)
		{
			foreach (PermanentAchieve permanentAchieve in resultPacket.permanent_achieve_arr)
			{
				if (permanentAchieve.permanent_achieve == true)
				{
					SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(permanentAchieve.acv_permanent_code)));
					isEnqueued = true;
				}
			}
		}

		// During the start of the tutorial the queue is cleared after enqueuing and before Notify,
		// so anything queued by this reply is dropped.
		if( TutorialManager.instance.curTutorialState == TutorialNumbering.StartTutorial ) {
			SystemNotificationManager.instance.Clear();
		}

		if (isEnqueued)
			SystemNotificationManager.instance.Notify();

	}

	#region Research
	/// <summary>
	/// Login variant: applies laboratory data and then continues the login sequence.
	/// </summary>
	private void OnGetLaboratoryInfo(string postString, string responseString)
	{
		_DoOnGetLaboratoryInfo(postString, responseString, whenLogin: true);
	}

	/// <summary>
	/// Refresh variant: applies laboratory data without touching login, then redraws the laboratory
	/// window if it is open.
	/// </summary>
	private void OnGetLaboratoryInfoForRefresh(string postString, string responseString)
	{
		_DoOnGetLaboratoryInfo(postString, responseString, whenLogin: false);

		// Runs even when the reply failed, so an open window is redrawn with whatever data the
		// managers already hold.
		var wnd = GUIManager.instance.GetWindow<LaboratoryGUI>(WindowType.LaboratoryGUI);
		if (wnd != null && wnd.isOpened)
			wnd.RefreshWindow();
	}

	/// <summary>
	/// Shared body for both laboratory replies; whenLogin decides only whether ProcessLogin is
	/// called at each exit point.
	/// </summary>
	private void _DoOnGetLaboratoryInfo(string postString, string responseString, bool whenLogin)
	{
		var sendData = UtilFunc.JsonDeserialize<Packet_GET_LABORATORY_INFO>(postString);
		Result_GET_LABORATORY_INFO resultPacket = ParseRecievePacket<Result_GET_LABORATORY_INFO>(sendData, responseString);
		if (resultPacket.ERROR != ErrorCodes.SUCCESS)
		{
			AlarmManager.instance.AlarmServerMessage(resultPacket.CMD, resultPacket);
			
			if (whenLogin)
				networkContentHelper.ProcessLogin();
			return;
		}

		// A null info list resets all four systems: the three goods managers to level 1 with
		// zeros, and gene culture to zeros.
		if (resultPacket.info == null)
		{
			GoodsCollectionManager.instance.InitDataFromServer(GoodsCollectionType.Gold, 1, 0, 0, 0);
			GoodsDrawCutsManager.instance.InitDataFromServer(GoodsDrawCutsType.ManaStone, 1, 0, 0, 0);
			GoodsReceiptManager.instance.InitDataFromServer(GoodsReceiptType.Energy, 1, 0, 0, 0);

			GeneCultureManager.instance.InitDataFromServer(GeneCultureType.Gene, 0, 0, 0);

			if (whenLogin)
				networkContentHelper.ProcessLogin();
			return;
		}

		// The info array is read by fixed position, so the reply must hold at least four entries
		// in this order: gold collection, mana stone draw cuts, energy receipt, gene culture.
		GoodsCollectionManager.instance.InitDataFromServer(GoodsCollectionType.Gold, resultPacket.info[0].level, resultPacket.info[0].exp, resultPacket.info[0].left_time, resultPacket.info[0].cash_count);
		// Entry 0 passes left_time as its third argument, while entries 1 and 2 pass use_count in
		// that place.
		GoodsDrawCutsManager.instance.InitDataFromServer(GoodsDrawCutsType.ManaStone, resultPacket.info[1].level, resultPacket.info[1].exp, resultPacket.info[1].use_count, resultPacket.info[1].cash_count);
		GoodsReceiptManager.instance.InitDataFromServer(GoodsReceiptType.Energy, resultPacket.info[2].level, resultPacket.info[2].exp, resultPacket.info[2].use_count, resultPacket.info[2].cash_count);
		// Gene culture takes three values (left_time, use_count, cash_count) and no level or exp.
		GeneCultureManager.instance.InitDataFromServer(GeneCultureType.Gene, resultPacket.info[3].left_time, resultPacket.info[3].use_count, resultPacket.info[3].cash_count);


		if(whenLogin) {
			networkContentHelper.ProcessLogin();
		}
	}
	#endregion
}
