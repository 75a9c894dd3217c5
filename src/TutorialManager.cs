using System;
using System.Collections.Generic;

/// <summary>
/// The tutorials: which the lord has cleared (the server's list, then each step the server
/// confirms), the one running (curTutorialState), and the step sent to the server and not yet
/// confirmed (IsWaitServerRequest, sent again after an error by ReSendServerRequest). A tutorial step
/// the server confirmed leaves its reply (serverReward) until the tutorial's direction uses it.
/// </summary>
public partial class TutorialManager
{
	private static TutorialManager _instance;

	public static TutorialManager instance
	{
		get { return _instance ?? (_instance = new TutorialManager()); }
	}

	/// <summary>
	/// Sends a tutorial step to the server (step, the instance and potential it acted on); false when
	/// it could not be sent. Set by TutorialManager.Network.cs.
	/// </summary>
	private static Func<TutorialNumbering, long, long, bool> _sendStep = null;

	private readonly HashSet<TutorialNumbering> _clearTutorials = new HashSet<TutorialNumbering>();
	private TutorialNumbering _pendingStep = TutorialNumbering.None;
	private long _pendingInstanceID = 0;
	private long _pendingPotentialID = 0;
	private bool _isWaitServerRequest = false;
	private bool _isPushButtonEnabled = true;

	public TutorialNumbering curTutorialState = TutorialNumbering.None;

	public Result_CLEAR_TUTORIAL serverReward = null;

	public bool IsWaitServerRequest { get { return _isWaitServerRequest; } }

	public void SetTutorialClear(TutorialNumbering tutorial)
	{
		if (tutorial != TutorialNumbering.None)
			_clearTutorials.Add(tutorial);
	}

	public bool IsGetTutorialClear(TutorialNumbering tutorial)
	{
		return _clearTutorials.Contains(tutorial);
	}

	public void InitTutorialManager()
	{
		curTutorialState = TutorialNumbering.None;
		_pendingStep = TutorialNumbering.None;
		_isWaitServerRequest = false;
		serverReward = null;
	}

	public bool SendServerRequestTutorial(TutorialFileList file)
	{
		TutorialNumbering tutorial = GetTutorialNumbering(file);
		if (tutorial == TutorialNumbering.None || IsGetTutorialClear(tutorial))
			return false;

		curTutorialState = tutorial;
		return SendStep(tutorial, 0, 0);
	}

	public void SetAttackTeamMember(TutorialNumbering tutorial)
	{
		if (IsGetTutorialClear(tutorial))
			return;

		curTutorialState = tutorial;
		SendStep(tutorial, 0, 0);
	}

	/// <summary>
	/// A party tutorial is not cleared yet, so saving the team goes through it.
	/// </summary>
	public bool IsEnableSetAttackTeam()
	{
		return !IsGetTutorialClear(TutorialNumbering.SetPartyAlfredo) || !IsGetTutorialClear(TutorialNumbering.SetPartySraca);
	}

	public void ReSendServerRequest()
	{
		if (_pendingStep != TutorialNumbering.None)
			SendStep(_pendingStep, _pendingInstanceID, _pendingPotentialID);
	}

	public void ResultTutorial(Packet_CLEAR_TUTORIAL packet, Result_CLEAR_TUTORIAL result)
	{
		int code;
		if (packet != null && int.TryParse(packet.tutorial_code, out code))
			SetTutorialClear((TutorialNumbering)code);

		_pendingStep = TutorialNumbering.None;
		_isWaitServerRequest = false;
		serverReward = result;
	}

	/// <summary>
	/// The tutorial's buttons stop after a server error (false) and go on once a step is
	/// confirmed (true).
	/// </summary>
	public void SetStopPuchButtonOnServerError(bool isEnable)
	{
		_isPushButtonEnabled = isEnable;
	}

	public void DirectionSetEquipment()
	{
		serverReward = null;
		if (curTutorialState == TutorialNumbering.Equipment)
			curTutorialState = TutorialNumbering.None;
	}

	private bool SendStep(TutorialNumbering tutorial, long instanceID, long potentialID)
	{
		_pendingStep = tutorial;
		_pendingInstanceID = instanceID;
		_pendingPotentialID = potentialID;
		bool isSent = _sendStep != null && _sendStep(tutorial, instanceID, potentialID);
		_isWaitServerRequest = isSent;
		return isSent;
	}

	private static TutorialNumbering GetTutorialNumbering(TutorialFileList file)
	{
		switch (file)
		{
			case TutorialFileList.StartGameTutorial: return TutorialNumbering.StartTutorial;
			case TutorialFileList.Setequipgear: return TutorialNumbering.Equipment;
			case TutorialFileList.Selectlordskill: return TutorialNumbering.LordSkill;
			case TutorialFileList.Heroexpcompose: return TutorialNumbering.ComposeExp;
			case TutorialFileList.Heropotentionupgrade: return TutorialNumbering.Potential;
			case TutorialFileList.LordMasteryUpgrade: return TutorialNumbering.LordMateryUpgrade;
			case TutorialFileList.SetPartyAlfredo: return TutorialNumbering.SetPartyAlfredo;
			case TutorialFileList.SetPartySraca: return TutorialNumbering.SetPartySraca;
			case TutorialFileList.SubStroy: return TutorialNumbering.Substory;
			case TutorialFileList.UseLordSkill: return TutorialNumbering.UseLordSkill;
			case TutorialFileList.HiredSoldier: return TutorialNumbering.HiredSoldier;
			case TutorialFileList.ChallengeMission: return TutorialNumbering.ChallengeMission;
			case TutorialFileList.UseMercenary: return TutorialNumbering.UseMercenary;
			case TutorialFileList.ShopEquipGacha: return TutorialNumbering.FreeShopEquipGacha;
			case TutorialFileList.NewExpedition: return TutorialNumbering.NewExpedition;
			case TutorialFileList.GuildOpenMenu: return TutorialNumbering.GuildOpenMenu;
			case TutorialFileList.EquipDivert: return TutorialNumbering.EquipDivert;
			case TutorialFileList.EquipExtract: return TutorialNumbering.EquipExtract;
			case TutorialFileList.RaidAttackTeam: return TutorialNumbering.RaidAttackTeam;
			case TutorialFileList.RaidGuildSkill: return TutorialNumbering.RaidGuildSkill;
			case TutorialFileList.SoulGearEquipment: return TutorialNumbering.SoulGearEquipment;
			case TutorialFileList.EquipTranscend: return TutorialNumbering.EquipTranscend;
		}
		return TutorialNumbering.None;
	}
}
