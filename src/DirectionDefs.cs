/// <summary>
/// Collects fixed float timing values for camera moves and for delays around turns, item and skill
/// pickups, kills and counterattacks. Each is a const, so C# copies its value into each calling
/// assembly at compile time, and a changed value only takes effect in callers that are rebuilt.
/// </summary>
public class DirectionDefs
{
	public const float CameraMovingTimeAtStartTurn = 0.5f;	// turn启动时相机移动至HeroPivot需要花费的时间
	public const float CameraMovingTimeAtStartTurnAfterReadyActionTimingSkill = 1f;	// 行动时机发动型技能发动后turn启动时相机移动至HeroPivot需要花费的时间
    public const float CameraMovingTimeAtDialog = 0.1f;	/* NPC激活事件（绘制对话用）时相机移动至HeroPivot需要花费的时间 */
	public const float CoopPlayDelay = 0.0f;	/* 二人プレイ時の相手側の動作開始までのディレイ */
	public const float TakeItemOnTile = 0.2f;	/* 地面上のアイテムを拾う時のディレイ */
	public const float TakeSkillFromTile = 0.2f;	/* 地面上の技能を拾う時のディレイ */
	public const float KillOpponent = 1.0f;	/* 対象キャラクターをkillする時のディレイ */
	public const float LevelDelay = 0.8f;	/* UI表示中のLv退场するまでのディレイ */
	public const float dummyDelay = 0.03f;
	public const float TurnChangingDelayAfterEndOfPassiveAttacks = 1f;	/* 敵の被遭遇行动终了后、turn变更到玩家方之间所需的延时 ※ただし被対象で再反撃处理を行っているとき等はディレイされる ※ディレイ处理の内容のうち、プレイヤー操作のアクティブ化を除いた部分は、本ディレイ経过前に终了している */
	public const float CounterAttackStartDelay = 0.5f;	/* 敌AI被遭遇UI表示まで */
}
