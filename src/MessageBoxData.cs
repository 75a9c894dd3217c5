/*
 * Types that describe a message box: how it is shown, its icon, which case it handles, and what
 * the user picked. MessageBoxResult carries the chosen button back to the caller, along with the
 * message, extra parameters and a check flag. The result enum has three values: OK, Cancel and
 * Close.
 */
using System.Collections.Generic;

public enum MessageBoxIconType
{
    None,
    Item,
}
public struct MessageBoxResult
{
	public MessageBoxResultType resultType;
	public string message;
	public List<object> expandParams;
    public bool isCheck;
	public static class ResultType
	{
		/// <summary>
		/// OK, RESULT_OK and YES are all the same value, MessageBoxResultType.OK, so any of them
		/// tests for the OK button.
		/// </summary>
		public const MessageBoxResultType OK = MessageBoxResultType.OK;
		public const MessageBoxResultType RESULT_OK = MessageBoxResultType.OK;
		public const MessageBoxResultType YES = MessageBoxResultType.OK;
	}
}

public enum MessageBoxResultType : int
{
    OK,
    Cancel,
    Close,
}

public enum MessageBoxShowType : int
{
 	OK, 
    OK_CANCEL, 
    OK_CANCEL_CLOSE, 
	COUNT_OK_CANCEL, 
    IMAGE_OK_CANCEL,
    INPUT,
    INPUT_CANCEL,
}

// 메시지박스의 텍스트 정보는 ui.csv로 관리하며, 이벤트 처리에 대한 부분은 MessageUtil 이곳에 코드로 구현하여 관리한다.
public enum MessageBoxType : int
{
	Cost,
    Gold,
    Cash,
    ChargeStamina,
    Quit,
    AttackTeam,
    Sell,
	GiveUp,
    PVPConfirmComposeTeam,
    PVPNotRegistered,
    PVPTeam,
    ChargePVPStamina,
    PVPConfirmResetMatching,
	PVPConfirmRevenge,
	PVPConfirmGiveUP,
	TutorialRegion,
	ConfirmApplyGameSnapShot,
	ConfirmApplyGameSnapShotForPVP,
	PVPHasBeenDefeated,
	ConfirmDeleteMyDungeonBoardContent,
	UseStaminaPotion,

	/// <summary>
	/// None is 21 here, not a final sentinel; the entries after it take 22 and up.
	/// </summary>
	None,
	SetLordSkill,
	SetLordAttackSkill,
	UsePVPStaminaPotion,
    RevivalItemMessage,
	BoardContentReported,
	DimensionTeamNotPlayable,
	DimensionConfirmRestart,
	DimensionConfirmReMatching,
	DimensionConfirmGiveUp,
	ReChargeStaminaInTopMenu,
	ReChargePVPStaminaInTopMenu,
	FullStamina,
	FullPVPStamina,
	TutorialSkipContents,

	TutorialButtonTitle,
	PackageShopCloseConfirm,
	PackageShopCloseShowAgainInLobby,
	PackageShopBuyMonthlyDeliveryComplete,
	PackageShopMonthlyDeliveryAlreadyApplied,
    ChangeServerNode,
    PotentialRestore,
	GuildRaidGiveUp,
}
