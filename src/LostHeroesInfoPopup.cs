/*
 * Builds a scrollable popup of event regions grouped by their date range. Start runs ParseEvents,
 * which fills eventsDict and the start-sorted eventKeys from the event list. It then runs
 * CreateListItems, which hands the key count and UpdateItemsAsDraggable to the scroll view. That
 * callback reads both collections, so they must exist before the scroll view requests items.
 * OpenWindow and CloseWindow add and remove the close callback on the input controller's popup
 * stack.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class LostHeroesInfoPopup : WindowGUI
{
    #region Variables

    [SerializeField]
    private UILabel uiPopupTitle;

    [SerializeField]
    private UILabel uiSubTitle;

    [SerializeField]
    private UILabel uiDesc;

    [SerializeField]
    private UIButton uiCloseButton;

    [SerializeField]
    private GameObject listPrefab;

    [SerializeField]
    private UIScrollView2 scrollView;

    [SerializeField]
    private bool showOldEvents = false;
    
    /// <summary>
    /// Maps each formatted date string to the event regions that share it. eventKeys holds the same
    /// strings with their start and end times, in display order.
    /// </summary>
    private Dictionary<string, List<RegionData>> eventsDict;

    private List<DateKey> eventKeys;

    public struct DateKey
    {
        public string key;
        public DateTime start;
        public DateTime end;
    }
    #endregion Variables

    #region Methods

    #region MonoBehaviour functions
    protected override void Awake()
    {
        UIEventListener.Get(uiCloseButton.gameObject).onClick += OnCloseButtonPressed;
        uiPopupTitle.text = StringTableManager.GetString(UIText.LostHeroesInfoTitle);
        uiSubTitle.text = StringTableManager.GetString(UIText.LostHeroesInfoSubTitle);
        uiDesc.text = StringTableManager.GetString(UIText.LostHeroesInfoDesc);
    }

    void UpdateItemsAsDraggable(UIListItem item, int index)
    {
        LostHeroesInfoListItem listItem = item.Target.GetComponent<LostHeroesInfoListItem>();
        // Indexes past the key count belong to recycled items with no data and are hidden.
        if (index < eventKeys.Count)
        {
            DateKey key = eventKeys[index];
            List<RegionData> dataList = eventsDict[key.key];
            // Both ends are inclusive, so an event whose end equals the current time still counts
            // as current.
            bool isCurrent = DateTime.Now >= key.start && DateTime.Now <= key.end;
            listItem.UpdateDisplay(dataList, key.key, isCurrent);
            item.Target.SetActive(true);
        }
        else
        {
            item.Target.SetActive(false);
        }
    }

    void CreateListItems()
    {
        this.scrollView.Init(eventKeys.Count, UpdateItemsAsDraggable, this.listPrefab, -1);
        this.scrollView.UpdateItemCallback();
        scrollView.ResetPosition();
    }

    void ParseEvents()
    {
        eventsDict = new Dictionary<string, List<RegionData>>();
        eventKeys = new List<DateKey>();

        foreach (GameEventInfo eventInfo in EventManager.instance.eventList)
        {
            RegionData regionData = RegionDataManager.GetData(eventInfo.regionID);
            // With showOldEvents off, events whose end time has passed are skipped; regions not of
            // EVENT type are skipped either way.
            bool allow = showOldEvents ? true : DateTime.Now <= eventInfo.endDay;
            if (regionData.regionType == (int)RegionType.EVENT && allow)
            {
                string date = string.Format(StringTableManager.GetString(UIText.LostHeroesInfoDate), eventInfo.startDay, eventInfo.endDay);
                // Events whose formatted date text is identical share one row, and only the first
                // of them sets that row's start and end times.
                if (eventsDict.ContainsKey(date))
                {
                    eventsDict[date].Add(regionData);
                }
                else
                {

                    List<RegionData> data = new List<RegionData>() { regionData };
                    eventsDict.Add(date, data);
                    DateKey key = new DateKey();
                    key.key = date;
                    key.start = eventInfo.startDay;
                    key.end = eventInfo.endDay;
                    eventKeys.Add(key);
                }
            }
        }
        //오늘 ~맨 앞으로
        eventKeys.Sort((DateKey x, DateKey y) => { return DateTime.Compare(x.start, y.start); });
    }

    protected override void OnEnable()
    {

    }

    protected override void OnDisable()
    {
    }

    // Use this for initialization
    protected override void Start()
    {
        ParseEvents();
        CreateListItems();
        // Toggling the object off and on after the list is built re-runs OnDisable and OnEnable on
        // it and its active children.
        gameObject.SetActive(false);
        gameObject.SetActive(true);
    }

    // Clean up anything
    protected override void OnDestroy()
    {
        if (uiCloseButton != null)
            UIEventListener.Get(uiCloseButton.gameObject).onClick -= OnCloseButtonPressed;
    }
    #endregion MonoBehaviour functions

    #region IF_IWINDOW
    public override bool OpenWindow()
    {
        // InputBlocker Popup 스택에이 윈도우를 추가한다.
        // 이제부터 Esc 버튼은 이 윈도우를 닫기 위해서만 사용된다.
        // 탭이나 클릭으로 윈도우를 닫는 기능은 이벤트가 붙어 있는 개별 UI 엘러먼트를 통해서 직접 이루어진다.
		InputController.instance.PushPopup(OnCloseButtonPressed, false);

        return base.OpenWindow();
    }

    public override bool CloseWindow()
    {
		if (InputController.instance != null)
            InputController.instance.RemoveAtPopupAction(OnCloseButtonPressed);

        return base.CloseWindow();
    }
    #endregion

    void OnCloseButtonPressed(GameObject go)
    {
        SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);

        CloseWindow();
    }
    #endregion Methods
}
