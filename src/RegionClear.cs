/*
 * Tracks how often one region's dungeons can still be cleared. The constructor fixes the region
 * data and dungeon total, and UpdateRegionClearCount later copies the period type, used clears and
 * bought extra clears from a DailyCountInfo. The cap and the limited check both read the region
 * data's useNo.
 */
using UnityEngine;
using System.Collections.Generic;

public class RegionClear
{
    private int _regionID;			// 지역 ID.
    private LimitCountPeriodType _limitCountPeriod;
    private RegionData _regionData;
	public List<DungeonData> dungeonList;  // 지역별 던전 리스트. (정렬순을 유지함)

	private int _totalDungeonCount;	// 전체 요소별 던전 개수.
	private int _clearCount;		// 클리어 횟수.
	private int _rechargeClearCount;	// 추가로 클리어 할수 있는 횟수.

	public float progressRate; // 통합/언디드 요구량 대비 소지 개수.

	public RegionClear(RegionData regionData, int totalDungeonCount)
	{
		_regionID = regionData.regionId;
        _regionData = regionData;
		_totalDungeonCount = totalDungeonCount;
	}

	//----------------------------------------------------
	// Getter.
	//----------------------------------------------------

	public int regionID { get { return _regionID; } }
    public LimitCountPeriodType limitCountPeriod { get { return _limitCountPeriod; } }
    public RegionData regionData { get { return _regionData; } }
	public int totalDungeonCount { get { return _totalDungeonCount; } }
	public int clearCount { get { return _clearCount; } set { _clearCount = value; } }
    /// <summary>
    /// Read from the region data on every call, not stored.
    /// </summary>
    public byte maxClearCount { get { return _regionData.useNo; } }
	public int rechargeClearCount { get { return _rechargeClearCount; } set { _rechargeClearCount = value; } }

	/// <summary>
	/// Until this runs, limitCountPeriod, clearCount and rechargeClearCount keep their default
	/// values.
	/// </summary>
	public void UpdateRegionClearCount(DailyCountInfo regionClearInfo)
    {
        _limitCountPeriod = regionClearInfo.limit_type;
		_clearCount = regionClearInfo.daily_count;
		_rechargeClearCount = regionClearInfo.buy_count;
	}

    public bool IsLimitedClearCountRegion()
    {
        // Whether the region is limited depends only on useNo. Global.IsValidValue decides what
        // counts as valid.
        return Global.IsValidValue(_regionData.useNo);
    }
}
