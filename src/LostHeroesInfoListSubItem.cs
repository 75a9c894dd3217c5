/*
 * Shows one region slot of a lost heroes row with an on or off state. For regions whose last
 * dungeon rewards a gene, it also shows the reward monster's icon, name and title. The public
 * UpdateDisplay picks on or off and calls the private overload. That overload creates the icon the
 * first time it is needed and reuses it afterwards, and OnDestroy destroys it.
 */
using UnityEngine;
using System.Collections.Generic;

public class LostHeroesInfoListSubItem : MonoBehaviour
{
    #region Variables
    [SerializeField]
    private UILabel uiRegionName;

    [SerializeField]
    private UILabel uiRegionDesc;

    [SerializeField]
    private Transform iconParent;

    [SerializeField]
    private GameObject objOn;

    [SerializeField]
    private GameObject objOff;

    private PortraitIconAsMonster monsterRewardIcon = null;
    #endregion Variables

    #region Methods

    #region MonoBehaviour functions
    private void Awake()
    {
    }

    void OnEnable()
    {

    }

    void OnDisable()
    {
    }

    void Start()
    {
    }

    // Clean up anything
    void OnDestroy()
    {
        // The icon is instantiated by this component rather than being part of its prefab, so it
        // is destroyed here along with its owner.
        if (monsterRewardIcon != null)
            UtilFunc.Destroy(monsterRewardIcon.gameObject);
    }
    #endregion MonoBehaviour functions

    public void UpdateDisplay(RegionData regionData)
    {
        if (regionData != null)
        {
            UpdateDisplay(regionData.regionName, regionData.regionId);
            objOn.SetActive(true);
            objOff.SetActive(false);
        }
        else
        {
            objOn.SetActive(false);
            objOff.SetActive(true);
            if(monsterRewardIcon != null)
                monsterRewardIcon.gameObject.SetActive(false);
        } 
    }

    private void UpdateDisplay(string title, int regionId)
    {
        // The icon is hidden up front so a region without a gene reward never keeps the icon from
        // an earlier region.
        if (monsterRewardIcon != null)
            monsterRewardIcon.gameObject.SetActive(false);

        List<DungeonData> dungeons = DungeonManager.instance.GetDungeonsInRegion(regionId);
        // With no dungeons, only the name is cleared; the description keeps its previous text.
        if (dungeons == null || dungeons.Count == 0)
        {
            uiRegionName.text = string.Empty;
            return;
        }

        // The last dungeon in the region's list decides which reward is shown.
        DungeonData dungeonData = dungeons[dungeons.Count - 1];
        DungeonListTable dungeonListTable = DungeonListTableManager.GetData(dungeonData.dgId);
        RewardType rewardType = DungeonListTableManager.instance.GetRewardType(dungeonListTable);

        if (rewardType == RewardType.Gene)
        {
            int rewardMonsterId = DungeonListTableManager.instance.GetRewardMonsterID(dungeonListTable);

            // The icon is created once from the shared widget prefab, placed under iconParent and
            // centred at its local origin.
            if (monsterRewardIcon == null)
            {
                WidgetGUIPrefabs uiwidgets = GUIManager.instance.GetWindow(WindowType.WidgetGUIPrefabs) as WidgetGUIPrefabs;
                PortraitIconAsMonster prefab = uiwidgets.monsterIconPrefab;

                monsterRewardIcon = (PortraitIconAsMonster)Instantiate(prefab);
                UtilFunc.SetTransform(monsterRewardIcon.gameObject, iconParent, prefab.transform);
                monsterRewardIcon.transform.localPosition = Vector3.zero;
            }

            MonsterData boss = MonsterDataManager.GetData(rewardMonsterId);
            CreatureData creatureData = CreatureDataManager.GetData(boss.creatureid);
            uiRegionDesc.text = creatureData.title;
            uiRegionName.text = creatureData.name;
            monsterRewardIcon.UpdateDisplay(boss);
            monsterRewardIcon.UpdateDisplayAtBoss(false);
            monsterRewardIcon.HideLevelOnOff(false);
            monsterRewardIcon.gameObject.SetActive(true);
        }
    }
    #endregion Methods
}
