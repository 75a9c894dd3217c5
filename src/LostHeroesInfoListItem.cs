/*
 * Fills one row of the lost heroes event list: a current or upcoming header, the event's date text
 * and a fixed set of region slots that each show one region or an empty state.
 */
using UnityEngine;
using System.Collections.Generic;

public class LostHeroesInfoListItem : MonoBehaviour
{
    #region Variables
    [SerializeField]
    private UILabel eventTitleLabel;

    [SerializeField]
    private UILabel[] dateLabels;

    [SerializeField]
    private GameObject upcoming;

    [SerializeField]
    private GameObject current;

    [SerializeField]
    private LostHeroesInfoListSubItem[] regionInfoSprites;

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

    void OnDestroy()
    {
    }
    #endregion MonoBehaviour functions

    public void UpdateDisplay(List<RegionData> regionDatas, string dateString, bool isCurrent)
    {
        // A null list returns before touching any widget, so the row keeps whatever it showed
        // last.
        if (regionDatas == null)
        {
            return;
        }
        upcoming.SetActive(!isCurrent);
        current.SetActive(isCurrent);
        eventTitleLabel.text = isCurrent ? StringTableManager.GetString(UIText.LostHeroesInfoCurrent) : StringTableManager.GetString(UIText.LostHeroesInfoUpcoming);

        foreach (UILabel label in dateLabels)
        {
            label.text = dateString;
        }

        // Slots are filled by index from the region list. With three slots and two regions, the
        // third slot receives null and shows its off state. Regions beyond the slot count are not
        // shown.
        for (int i = 0; i < regionInfoSprites.Length; i++)
        {
            LostHeroesInfoListSubItem subItem = regionInfoSprites[i];
            if (regionDatas.Count > i)
            {
                RegionData regionData = regionDatas[i];
                subItem.UpdateDisplay(regionData);
            }
            else
            {
                subItem.UpdateDisplay(null);
            }
        }
    }
    #endregion Methods
}
