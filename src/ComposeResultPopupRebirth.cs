/*
 * Shows the outcome of a creature rebirth. UpdateDisplay reads the shared rebirthResult from
 * ItemTransfromResultContainer and keeps its baseCreature in invenCreatureData, which every later
 * step and click handler reads. It writes the old stats as text and gives the new ones to
 * TweenCount widgets, then shows the max level before and after, the grade, and any skill or
 * friend unlock tied to the new level. Finally it opens the window and plays the stat-rise effect.
 * Skill icons and the stat-rise object are built on first use from WidgetGUIPrefabs, reused
 * afterwards, and destroyed in OnDestroy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameDB;


/* -----------------------------------------------------------------------------------------
 * 
 *  결과물
 * 
 * -----------------------------------------------------------------------------------------*/

public class ComposeResultPopupRebirth : WindowGUI {
    
    /// <summary>
    /// Raised by OnClosePressed only after CloseWindow has run, so subscribers see the popup
    /// already closed.
    /// </summary>
    public delegate void OnComoseResultCloseHandler();
    public event OnComoseResultCloseHandler OnComoseResultCloseEevet;    // 윈도우가 닫힐때 이벤트..

    /// <summary>
    /// Slots 0 to 3 hold HP, MP, AP and DR, in the same order as uiStatValues and
    /// uiStatValueTitles. Start and UpdateDisplay index all four, so each array needs at least four
    /// entries.
    /// </summary>
    [SerializeField] private UILabel[] uiStatBefore = null;
    [SerializeField] private TweenCount[]   uiStatValues = null;
    [SerializeField] private UILabel[] uiStatValueTitles = null;
    [SerializeField] private UILabel uiCombatBefore = null;
    /// <summary>
    /// The new combat value animates here, while uiCombatBefore holds the old value as plain text.
    /// </summary>
    [SerializeField] private TweenCount     uiCombatAfter = null;
    
    [SerializeField] private UIButton       uiDetailStatButton = null;
    
    [SerializeField] private GameObject     uiStatPopupParent = null;       // 스텟 검색 부모
    [SerializeField] private UIButton       uiCloseButton = null;
    
    [SerializeField] private UILabel        uiBeforeLevel = null;
    [SerializeField] private UILabel        uiAfterLevel = null;
    [SerializeField] private GradesGroupGUI     uiEquipGrades = null;

    [SerializeField] private SpriteOnOff    uiSkillorFriend = null;         // 스킬/친밀도 해금여부 UI
    [SerializeField] private GameObject     uiSkillIconParent = null;       // 스킬 아이콘 부모
    /// <summary>
    /// Slot 0 is placed at -x and slot 1 at +x, while third and passive skills sit at the center.
    /// With the default of 80, the first skill goes to x=-80 and the second to x=80.
    /// </summary>
    public  Vector2 gapPositionSkillIcon = new Vector2(80.0f, 0.0f);        // 스킬 스킬 아이콘간의 거리 갭...
    [SerializeField] private UISprite       uiFriendSprite = null;          // 해금된 친밀한 상대 스프라이트 UI
    [SerializeField] private UILabel        uiFriendNameTooltip = null;     // 친밀하 상대방 이름 툴팁..
    [SerializeField] private GameObject     uiStatRiseParent = null;        // 증감값 표시되는 부모 UI

    [SerializeField] private UILabel    uiLevelTitle = null;
    [SerializeField] private UILabel    uiPotentialTitle = null;
    [SerializeField] private UILabel    uiEquipSlotTitle = null;
    [SerializeField] private UILabel    uiGetSkillTitle = null;
    [SerializeField] private UILabel    uFriendlyTitle = null;

    /// <summary>
    /// Created on the first ShowStatFlow under uiStatRiseParent, then reused for each later
    /// display.
    /// </summary>
    private StatRiseDirect              statRiseDirect = null;          // 증감값 표시 스크립트

    /// <summary>
    /// Set only in UpdateDisplay. ShowNextGrade, the skill and friend updates and every click
    /// handler read it, so UpdateDisplay must run before any of them.
    /// </summary>
    private InventoryCreatureData       invenCreatureData = null;
    
    /// <summary>
    /// Both slots are filled together the first time a skill must be shown. For the first and
    /// second skills, the slot number equals the skill index.
    /// </summary>
    private CreatureSkillIcon[]         uiSkillIcons = new CreatureSkillIcon[2];        // 스킬 아이콘...

    protected override void Awake() {
    }
    protected override void OnEnable() {
    }
    /// <summary>
    /// A coroutine on this object stops when it is disabled, so the tooltip is hidden here to keep
    /// an interrupted OnTimeToDisable from leaving it visible.
    /// </summary>
    protected override void OnDisable() {
        if( uiFriendNameTooltip != null)
            uiFriendNameTooltip.gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets the localized titles once and hooks the close, friend-sprite and detail-stat clicks.
    /// OnDestroy removes these handlers again.
    /// </summary>
    protected override void Start() {
        uiStatValueTitles[0].text = StringTableManager.GetString(UIText.CommonHp);
        uiStatValueTitles[1].text = StringTableManager.GetString(UIText.CommonMp);
        uiStatValueTitles[2].text = StringTableManager.GetString(UIText.CommonAp);
        uiStatValueTitles[3].text = StringTableManager.GetString(UIText.CommonDr);

        uiLevelTitle.text = StringTableManager.GetString(UIText.RebirthMaxLevelTitle);
        uiPotentialTitle.text = StringTableManager.GetString(UIText.CommonPotential);
        uiEquipSlotTitle.text = StringTableManager.GetString(UIText.RebirthEquipSlotTitle);
        uiGetSkillTitle.text = StringTableManager.GetString(UIText.RebirthGetSkillTitle);
        uFriendlyTitle.text = StringTableManager.GetString(UIText.CommonFriendly);

        UIEventListener.Get(uiCloseButton.gameObject).onClick += OnClosePressed;
        UIEventListener.Get(uiFriendSprite.gameObject).onClick += OnFriendSpritePressed;
        UIEventListener.Get(uiDetailStatButton.gameObject).onClick += OnDetailInfoPressed;

        // The friend name tooltip stays hidden until the friend sprite is pressed.
        uiFriendNameTooltip.gameObject.SetActive(false);
    }
    /// <summary>
    /// Each unhook is null-guarded. The skill icons and the stat-rise object were instantiated by
    /// this popup, so it destroys them here.
    /// </summary>
    protected override void OnDestroy() {
        if( uiCloseButton != null ) {
            UIEventListener.Get(uiCloseButton.gameObject).onClick -= OnClosePressed;
        }

        for (int i = 0; i < uiSkillIcons.Length; ++i) {
            if( uiSkillIcons[i] != null ) {
                UtilFunc.Destroy( uiSkillIcons[i] );
            }
        }

        if( uiFriendSprite != null ) {
            UIEventListener.Get(uiFriendSprite.gameObject).onClick -= OnFriendSpritePressed;
        }
        
        if( uiDetailStatButton != null ) {
            UIEventListener.Get(uiDetailStatButton.gameObject).onClick -= OnDetailInfoPressed;
        }

        if( statRiseDirect != null ) {
            UtilFunc.Destroy(statRiseDirect.gameObject);
        }

    }

    // 윈도우 열기...
    public override bool OpenWindow() {
        // 종료팝업 윈도우를 닫는 이벤트 등록..
        InputController.instance.PushPopup( OnClosePressed, false );
        
        // OnClosePressed is registered with InputController before the base open; CloseWindow
        // removes it again.
        return base.OpenWindow();
    }
    // 윈도우 닫기...
    public override bool CloseWindow() {
        // 종료팝업 윈도우를 닫는 이벤트 해제..
        if( InputController.instance != null )
            InputController.instance.RemoveAtPopupAction(OnClosePressed);

        // 설명팝업 닫기...
        GUIManager.instance.CloseWindow(WindowType.CharacterSkillDetailPopup);
        // Both detail popups can be open and parented under this window, so they are closed
        // together with it.
        GUIManager.instance.CloseWindow(WindowType.HeroStatDetailPopup);
        
        return base.CloseWindow();
    }

    // 출력 갱신...
    public void UpdateDisplay() {
        // 데이터 얻기 ..
        CreatureRebirthResult createResult = ItemTransfromResultContainer.instance.creatureRebirthResult;
        // The rebirth result is read from the shared container on every call, so it must be filled
        // before UpdateDisplay runs.
        invenCreatureData = createResult.baseCreature;
        
        // 효과 및 툴팁
        int hpAfter = createResult.afterHP;
        int mpAfter = createResult.afterMP;
        float apAfter = createResult.afterAP;
        float drAfter = createResult.afterDR;
        // New values go to TweenCount widgets, which animate toward them.
        uiStatValues[0].value = hpAfter; 
        uiStatValues[1].value = mpAfter;
        // AP and DR are floats, and the cast cuts off the fraction, so an AP of 12.9 animates to
        // 12.
        uiStatValues[2].value = (int)apAfter;
        uiStatValues[3].value = (int)drAfter;
        uiCombatAfter.value = createResult.afterCombat;

        int hpBefore = createResult.beforeHP;
        int mpBefore = createResult.beforeMP;
        float apBefore = createResult.beforeAP;
        float drBefore = createResult.beforeDR;
        // Old values become static text through the StatInteger format string.
        uiStatBefore[0].text = string.Format(StringTableManager.GetString(UIText.StatInteger), hpBefore);
        uiStatBefore[1].text = string.Format(StringTableManager.GetString(UIText.StatInteger), mpBefore);
        uiStatBefore[2].text = string.Format(StringTableManager.GetString(UIText.StatInteger), apBefore);
        uiStatBefore[3].text = string.Format(StringTableManager.GetString(UIText.StatInteger), drBefore);
        uiCombatBefore.text = string.Format(StringTableManager.GetString(UIText.StatInteger), createResult.beforeCombat);

        // ShowNextGrade runs before OpenWindow, and the stat-rise effect starts only after the
        // window is opened.
        ShowNextGrade();
        
        OpenWindow();

        ShowStatFlow();
    }
    
    // 다음 등급 보여줌...
    private void ShowNextGrade() {
        uiBeforeLevel.transform.parent.gameObject.SetActive(true);
        // The creature's current rebirthCount is used for the new max level and rebirthCount-1 for
        // the old one. A count of 2 therefore compares the max level for 1 with the max level for
        // 2.
        int beforeLevel = GameRule.GetMaxLevelAsRebirth(invenCreatureData.rebirthCount-1);
        uiBeforeLevel.text = string.Format(StringTableManager.GetString(UIText.LvPlusValue), beforeLevel);
        int buleToLevel = GameRule.GetMaxLevelAsRebirth(invenCreatureData.rebirthCount);
        uiAfterLevel.text = string.Format(StringTableManager.GetString(UIText.LvPlusValue), buleToLevel);

        uiEquipGrades.UpdateDisplay(invenCreatureData.grade);

        // 현재 등급 알아옴..
        int curGrade = invenCreatureData.grade;
        // The unlock type is looked up from the grade and the new max level. Only the types
        // handled below change the skill or friend area.
        CreatureInventoryEventType type = GameRule.instance.GetRewardAsGradeAndLevel(curGrade, buleToLevel);

        uiSkillorFriend.gameObject.SetActive(true);
        
        // 해금타입이 두번째 스킬인 경우에는 무조건 첫번째스킬도 2개 다 보여주자...
        if( type == CreatureInventoryEventType.OpenSecondSkill ) {
            // When the second skill is unlocked, the first skill is shown beside it, so the two
            // icons land at -gap and +gap.
            UpdateSkillIcon( CreatureInventoryEventType.OpenFirstSkill );
            UpdateSkillIcon( CreatureInventoryEventType.OpenSecondSkill );
        }
        // 해금된 스킬 처리...
        else if( type == CreatureInventoryEventType.OpenThirdSkill || type == CreatureInventoryEventType.OpenPassiveSkill ) {
            // A third or passive skill uses slot 0, centered, and slot 1 is hidden.
            UpdateSkillIcon(type);
        }
        // 해금된 친밀한 상대 처리...
        else if( type == CreatureInventoryEventType.OpenLoveC2 || type == CreatureInventoryEventType.OpenLoveC3 ) {
            // Unlocking a second or third intimacy partner shows that partner's icon in place of
            // skills.
            UpdateFriendSprite(type);
        }
        // 스킬 or 친밀 해금 안됨..
        else {
            // No unlock applies. The skill branch sets On and the friend branch sets Off, so None
            // marks that neither is shown.
            uiSkillorFriend.state = ButtonState.None;
        }
    }

    // 스킬 아이콘 갱신...
    private void UpdateSkillIcon( CreatureInventoryEventType type ) {
        // An invalid index returns at once, leaving the icons and the uiSkillorFriend state as
        // they were.
        int index = GameRule.instance.GetSkillIndexAsCretureInventoryEventType( type );
        if(Global.IsInvalidValue(index) == true) return;

        // 현재 스킬 데이터 얻기...
        SkillData skillData = SkillDataManager.GetDataAtIndexInCreatureData(invenCreatureData.data, index);
        // With no skill data, both icons are hidden and the state is left unchanged.
        if( skillData == null ) {
            for (int i = 0; i < uiSkillIcons.Length; ++i) {
                if( uiSkillIcons[i] != null ) {
                    uiSkillIcons[i].gameObject.SetActive(false);
                }
            }
            
            return;
        }
        
        
        // 스킬 아이콘 갱신...
        if( uiSkillIcons[0] == null ) {
            // Both icons are created at once under uiSkillIconParent, hidden and hooked to
            // OnSkillIconPressed. Later calls reuse them.
            WidgetGUIPrefabs widgetGui = GUIManager.instance.GetWindow( WindowType.WidgetGUIPrefabs ) as WidgetGUIPrefabs;
            CreatureSkillIcon prefab = widgetGui.creatureSkillIconPrefab;

            for (int i = 0; i < uiSkillIcons.Length; ++i) {
                CreatureSkillIcon icon = MonoBehaviour.Instantiate(prefab) as CreatureSkillIcon;
                UtilFunc.SetTransform(icon.gameObject, uiSkillIconParent.transform, prefab.transform);
                icon.transform.localPosition = Vector3.zero;
                icon.gameObject.SetActive(false);
                icon.OnSkillIConClickEvent += OnSkillIconPressed;
                uiSkillIcons[i] = icon;
            }
            
        }

        // 0체가 첫번째스킬, 1번이 두번째 스킬이면 이므로
        // 0번이 활성화 되어있으면 첫번째스킬, 0번이 활성화있고 1번이 비활성화상태면 두번째스킬만 나온상태.
        // 0,1 둘다 활성화 상태면 그냥 각 스킬 초기화...

        // 초기 위치는 센터
        Vector3 setPos = Vector3.zero;
        
            // 첫번째, 두번째 스킬이라면...
            if( type == CreatureInventoryEventType.OpenFirstSkill || type == CreatureInventoryEventType.OpenSecondSkill ) {
                skillData = SkillDataManager.GetDataAtIndexInCreatureData(invenCreatureData.data, index);
                // The slot is chosen by the skill index here, so for the first and second skills
                // the index has to be 0 or 1.
                uiSkillIcons[index].gameObject.SetActive(true);
                uiSkillIcons[index].UpdateDisplay( skillData, index );
                uiSkillIcons[index].UpdateLevel( -1, -1 );
                
                // 각 위치 이동
                if(index == 0) {
                    setPos.x = -gapPositionSkillIcon.x;
                }
                else {
                    setPos.x = gapPositionSkillIcon.x;
                }

                uiSkillIcons[index].transform.localPosition = setPos;
            }
            // 패시브 스킬
            else {
                // The remaining types reuse slot 0 at the center, with the index passed through so
                // the icon knows which skill it shows.
                uiSkillIcons[0].gameObject.SetActive(true);
                uiSkillIcons[0].UpdateDisplay(skillData, index);
                uiSkillIcons[0].UpdateLevel( -1, -1 );
                uiSkillIcons[0].transform.localPosition = setPos;

                // 패시브스킬은 0번인덱스 하나만 공유를 하므로, 1번 인덱스 UI는 Off
                uiSkillIcons[1].gameObject.SetActive(false);
            }

        // On marks that skill icons are displayed.
        uiSkillorFriend.state = ButtonState.On;
    }
    // 친밀한 상대 아이콘 갱신...
    private void UpdateFriendSprite( CreatureInventoryEventType type ) {
        int index = GameRule.instance.GetFriendlyIndexAsCretureInventoryEventType(type);
        if (Global.IsInvalidValue(index) == true) return;

        // 친밀한 상대 정보 얻음..
        int friendCreaId = IntimacyDataManager.GetCreatureIDAtIndex(invenCreatureData.dataId, index);
        CreatureData friendData = CreatureDataManager.GetData(friendCreaId);

        // If the partner has no creature data, the sprite and tooltip are hidden and the state is
        // left unchanged.
        if( friendData == null ) {
            uiFriendSprite.gameObject.SetActive(false);
            uiFriendNameTooltip.gameObject.SetActive(false);
            return;
        }

        uiFriendSprite.gameObject.SetActive(true);
        uiFriendNameTooltip.gameObject.SetActive(false);
        uiFriendNameTooltip.text = friendData.name;
        // Off marks that the friend sprite is displayed.
        uiSkillorFriend.state = ButtonState.Off;

        // If the player owns the partner and it wears a costume, the costume icon is shown;
        // otherwise the base creature icon is used.
        InventoryCreatureData invenFriendData = InventoryCreatureManager.instance.GetItemAsSameCreature(friendData.creatureId);
        
        if( invenFriendData != null && invenFriendData.costume != null ) {
            CostumeData costumeVariationData = invenFriendData.costume.data;
            uiFriendSprite.atlas = AtlasManager.GetAtlasAsCreatureIcon(AtlasType.PlayerIcon, costumeVariationData.costumeIcon);
            uiFriendSprite.spriteName = costumeVariationData.costumeIcon;
        }
        else {
            uiFriendSprite.atlas = AtlasManager.GetAtlasAsCreatureIcon(AtlasType.PlayerIcon, friendData.creatureIcon);
            uiFriendSprite.spriteName = friendData.creatureIcon;
        }

    }

    // 증감값 보여줌...
    private void ShowStatFlow() {
        // Reads the same container entry as UpdateDisplay.
        CreatureRebirthResult createResult = ItemTransfromResultContainer.instance.creatureRebirthResult;

        // 연출 스크립트가 없다면 생성...
        if( statRiseDirect == null ) {
            // Built only once, from the shared widget prefab window, and placed at the origin of
            // uiStatRiseParent.
            WidgetGUIPrefabs widgetGui = GUIManager.instance.GetWindow( WindowType.WidgetGUIPrefabs ) as WidgetGUIPrefabs;
            StatRiseDirect prefab = widgetGui.statRiseDirect;
            
            statRiseDirect = MonoBehaviour.Instantiate(prefab) as StatRiseDirect;
            UtilFunc.SetTransform(statRiseDirect.gameObject, uiStatRiseParent.transform, prefab.transform);
             statRiseDirect.transform.localPosition = Vector3.zero;
        }
        
        // Both stat sets are reset before new stats are added, so values from an earlier display
        // do not carry over.
        statRiseDirect.InitBefore();
        statRiseDirect.InitAfter();
        
        // 스텟추가
        for (int i = 0; i < createResult.beforeStat.Count; ++i) {
            // Each list index is cast to HeroStatType, so beforeStat must follow the enum order,
            // and afterStat must be at least as long as beforeStat.
            HeroStatType type = (HeroStatType)i;

            statRiseDirect.AddBeforeStat(type, createResult.beforeStat[i]);
            statRiseDirect.AddAfterStat(type, createResult.afterStat[i]);
        }
        
        // 연출해....
        statRiseDirect.Play( StatRiseType.ComposeMenu );
    }


    // 최종 배합결과 끝...
    private void OnClosePressed(GameObject go) {
        // Closes the stat detail popup and this window, which also unregisters the InputController
        // action, then raises the close event.
        SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);

        GUIManager.instance.CloseWindow(WindowType.HeroStatDetailPopup);
        
        CloseWindow();

        if(OnComoseResultCloseEevet != null)
            OnComoseResultCloseEevet();
    }

    // 친밀한 상대 스프라이트 누름 이벤트...
    private void OnFriendSpritePressed(GameObject go) {
        // Each press starts its own coroutine. If presses come at 0s and 0.6s, the first coroutine
        // hides the tooltip at 1.0s, before the second one's second is up.
        StartCoroutine(OnTimeToDisable());
    }
    private IEnumerator OnTimeToDisable() {
        uiFriendNameTooltip.gameObject.SetActive(true);

        // WaitForSeconds uses scaled time, so the delay stretches or pauses along with
        // Time.timeScale.
        yield return new WaitForSeconds(1.0f);
        
        uiFriendNameTooltip.gameObject.SetActive(false);
    }
    
    // 스킬 아이콘 누름 이벤트...
    private void OnSkillIconPressed(CreatureSkillIcon go) {
        // The level shown in the detail popup is worked out from the icon's skill data and this
        // creature.
        byte skillLevel = GameRule.instance.GetSkillLevel(go.curSkillData, invenCreatureData);

        // 스킬 상세창 Create 로 씬을 미리 생성..
        EventGenerator.instance.UpdateGUI(GUIEventType.Create, WindowType.CharacterSkillDetailPopup);
        CharacterSkillDetailPopup popup = GUIManager.instance.GetWindow(WindowType.CharacterSkillDetailPopup) as CharacterSkillDetailPopup;
        // Parented under this popup with a reset local transform, so it appears at this window's
        // origin.
        popup.transform.parent = transform;
        popup.transform.localPosition = Vector3.zero;
        popup.transform.localScale = Vector3.one;
        popup.transform.localRotation = Quaternion.identity;
        // OnSkillDetailPopupClose removes itself, so each open adds one handler and each close
        // takes one away.
        popup.OnCloseEvent += OnSkillDetailPopupClose;

        // Passes the icon's slot index and the computed level, together with the creature's data
        // and the inventory entry.
        popup.UpdateSkillDetail( invenCreatureData.data, go.curSkillData, go.curIndex, skillLevel, true, invenCreatureData );
    }
    private void OnSkillDetailPopupClose() {
        CharacterSkillDetailPopup popup = GUIManager.instance.GetWindow(WindowType.CharacterSkillDetailPopup) as CharacterSkillDetailPopup;
        popup.OnCloseEvent -= OnSkillDetailPopupClose;
    }

    // 상세 정보 버튼 클릭 이벤트..
    private void OnDetailInfoPressed(GameObject go) {
        SoundManager.PlayTouchSound( UITouchSoundType.Popup );       // 이벤트 전환 사운드 출력..
        
        // Created through EventGenerator, then parented under uiStatPopupParent with an identity
        // local transform and filled from invenCreatureData.
        EventGenerator.instance.UpdateGUI(GUIEventType.Create, WindowType.HeroStatDetailPopup);
        HeroStatDetailPopup statDetail = GUIManager.instance.GetWindow(WindowType.HeroStatDetailPopup) as HeroStatDetailPopup;
        statDetail.transform.parent = uiStatPopupParent.transform;
        statDetail.transform.localPosition = Vector3.zero;
        statDetail.transform.localScale = Vector3.one;
        statDetail.transform.localRotation = Quaternion.identity;
        statDetail.UpdateDisplay(invenCreatureData);
    }
}
