using UnityEngine;

/// <summary>
/// 스킬 아이콘 visiual 타입
/// </summary>
public enum WideScoprSkillIconType : byte
{
	/// <summary>
	/// 영웅메뉴
	/// </summary>
	LordMenu,

	/// <summary>
	/// 길드 메뉴
	/// </summary>
	GuildMenu,
}
