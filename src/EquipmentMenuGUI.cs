/*
 * Drives the equipment menu window: a hero equipment list on the left, an equipment inventory on
 * the right, and sub-windows for grade-up, smelting, option change, disassembly and transcendence.
 * The field currentEquipMenuType holds the active mode, and most handlers branch on it; the Set
 * mode is the resting state that OpenEquipSetPopup returns to. Clicks from the hero list, the
 * inventory and six detail popups (plain, set and platinum, one of each per side) meet in shared
 * state: selectInvenCreatureID, selectEquipInstanceID and currentShowGrade. Equipping always ends
 * in StartEquipSet, which may stop at an OK/CANCEL message box whose handler re-enters it or sends
 * the request. Server results come back through OnEquipInventory, which closes popups and rebuilds
 * the inventory for the current mode.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System.Linq;

/// <summary>
/// A WindowGUI whose PrepareWindow walks it through a full open in Set mode while isPreparingWindow
/// is true, then hides it again; OpenWindow and CloseWindow then manage the shared LordInfo bar and
/// every sub-window on each real open and close.
/// </summary>
public class EquipmentMenuGUI : WindowGUI
{
    #region Variables
    /// <summary>
    /// Grade tabs, where tab index i stands for grade i + 1; for example, clicking tabButton[2]
    /// selects grade 3 through SelectTab and ChangeGradeSort.
    /// </summary>
    [SerializeField]
    SpriteOnOff[] tabButton;
    
    /// <summary>
    /// Hero list on the left; its select, equip-arrow and hero events arrive in OnLeftDetailPopup,
    /// OnSetMenuSetEquip and OnSelectHero, and it is hidden in Awake, at the end of PrepareWindow
    /// and in CloseWindow.
    /// </summary>
    [SerializeField]
    EquipmentSetListGUI uiEquipSetList;
    
    // 연금술일 경우 왼쪽 표시
    EquipmentGradeUpPopup _uiGradeUPPopup;
    /// <summary>
    /// Like _uiGradeUPPopup, these stay null until their property getter first runs. OnDestroy
    /// tests these backing fields rather than the properties, so it never creates a window just to
    /// unsubscribe from it.
    /// </summary>
    EquipmentSmeltPopup _uiSmeltPopup;
    EquipmentOptionChangeGUI _uiOptionChangePopup;
    EquipmentDisAssemblyGUI _uiDisAssemblyPopup;

    // 연금술일 경우 오른쪽 표시
    [SerializeField]
    public InventoryEquipGUI rightInventory;

    // 우측 하단 초월의 밤샤드
    [SerializeField]
    SmeltMaterialDisplayGUI uiSmeltMaterial;

    /// <summary>
    /// Shows a tip text from the string table; it is hidden while the disassembly popup is open and
    /// shown again in OnCloseDisAssembly.
    /// </summary>
    [SerializeField]
    UIButton uiTipButton;

    /// <summary>
    /// Opens disassembly, or the extract tutorial first. It is hidden in Transcend mode and while
    /// disassembly is open, and shown again by InitInventoryAsCurrentEquipMenuType for every other
    /// mode and by OnCloseDisAssembly.
    /// </summary>
    [SerializeField]
    UIButton uiDisAssembleButton;

    // 장비 정보 표시
    EquipmentDetailPopup uiRightDetailPopup;
    /// <summary>
    /// Six instances built once in CreateEquipPopups from WidgetGUIPrefabs templates. Right-side
    /// popups show inventory items and can equip or swap; left-side popups show a hero's item or a
    /// base item and only raise close, grade-up, smelt and option events. Opening one side first
    /// closes all three popups of that side.
    /// </summary>
    EquipmentDetailPopup uiLeftDetailPopup;
    EquipmentDetailWithSetPopup uiRightDetailWithSetPopup;
    EquipmentDetailWithSetPopup uiLeftDetailWithSetPopup;
    EquipmentDetailWithPlatinumPopup uiRightDetailWithPlatinumPopup;
    EquipmentDetailWithPlatinumPopup uiLeftDetailWithPlatinumPopup;

    /// <summary>
    /// Current mode. None is only set briefly during transitions; every path that opens a mode sets
    /// its value before calling OpenInventory, because the inventory is configured from it.
    /// </summary>
    EquipmentMenuType currentEquipMenuType = EquipmentMenuType.None;
    EquipCategory selectCategory = EquipCategory.None;
    /// <summary>
    /// Grade shown by the tabs and used to filter the hero list, inventory and smelt materials; it
    /// starts at 1 and is reset to 1 by PrepareWindow and the tutorial path of UpdateDisplay.
    /// </summary>
    int _currentShowGrade = 1;
    /// <summary>
    /// Set to true only after the player accepts the set-precondition warning, so that re-entering
    /// StartEquipSet skips that check. It is cleared whenever a right or left detail popup is
    /// opened for a new selection.
    /// </summary>
    bool isConfirmSetEquipPrecondition = false;
    /// <summary>
    /// Raised when the disassemble button is pressed before the EquipExtract tutorial is cleared;
    /// CloseAndOpen consumes it after the grade-1 reload and starts that tutorial.
    /// </summary>
    bool IsExeExtractTutorial = false;
    /// <summary>
    /// Both IDs use -1 for "nothing selected". The message-box handlers carry no IDs, so
    /// OnConfirmSetWithSetEquipmentNotPrecondition and OnConfirmSetWithBelong read these fields to
    /// know what to equip on which hero.
    /// </summary>
    long selectEquipInstanceID = -1;
    long selectInvenCreatureID = -1;

    /// <summary>
    /// Where the back action leads. OnCloseButtonPressed passes it to UpdateEquipmentMenuBack,
    /// OnSelectHero and OnHomeButtonPressed branch on it, and the hero-menu transfers record it.
    /// </summary>
    [HideInInspector]
    public EquipmentMenuTransferType backMenuType = EquipmentMenuTransferType.None;

    #endregion

    #region Properties
    /// <summary>
    /// Creates the grade-up window on first read: the Create event must run before GetWindow so the
    /// window exists, and the four handlers are attached only in that first read, so each is
    /// subscribed once.
    /// </summary>
    EquipmentGradeUpPopup uiGradeUPPopup
    {
        get
        {
            if (_uiGradeUPPopup == null)
            {
                EventGenerator.instance.UpdateGUI(GUIEventType.Create, WindowType.EquipmentGradeUp);
                _uiGradeUPPopup = GUIManager.instance.GetWindow(WindowType.EquipmentGradeUp) as EquipmentGradeUpPopup;
                _uiGradeUPPopup.OnGradeUPEquipmentEvent += OnEquipmentComposeStart;
                _uiGradeUPPopup.OnForceBackEvent += OnCloseButtonPressed;
                _uiGradeUPPopup.OnCompleteComposeEffectEvent += OnCompleteEquipComose;
                _uiGradeUPPopup.OnBaseEquipmentSelectEvent += OnLeftDetailPopupOnlyInfo;
            }

            return _uiGradeUPPopup;
        }
    }

    /// <summary>
    /// Same lazy pattern as the grade-up popup: create through EventGenerator, fetch from
    /// GUIManager, subscribe the same four handlers once, and cache the result.
    /// </summary>
    EquipmentSmeltPopup uiSmeltPopup
    {
        get
        {
            if (_uiSmeltPopup == null)
            {
                EventGenerator.instance.UpdateGUI(GUIEventType.Create, WindowType.EquipmentSmelt);
                _uiSmeltPopup = GUIManager.instance.GetWindow(WindowType.EquipmentSmelt) as EquipmentSmeltPopup;
                _uiSmeltPopup.OnSmeltEquipmentEvent += OnEquipmentComposeStart;
                _uiSmeltPopup.OnForceBackEvent += OnCloseButtonPressed;
                _uiSmeltPopup.OnCompleteComposeEffectEvent += OnCompleteEquipComose;
                _uiSmeltPopup.OnBaseEquipmentSelectEvent += OnLeftDetailPopupOnlyInfo;
            }

            return _uiSmeltPopup;
        }
    }

    /// <summary>
    /// Unlike grade-up and smelt, only the compose-start and base-select events are hooked here;
    /// this window has no force-back or compose-complete handler in this class.
    /// </summary>
    EquipmentOptionChangeGUI uiOptionChangePopup
    {
        get
        {
            if (_uiOptionChangePopup == null)
            {
                EventGenerator.instance.UpdateGUI(GUIEventType.Create, WindowType.EquipmentOptionChange);
                _uiOptionChangePopup = GUIManager.instance.GetWindow(WindowType.EquipmentOptionChange) as EquipmentOptionChangeGUI;
                _uiOptionChangePopup.OnOptionChangeEquipmentEvent += OnEquipmentComposeStart;
                _uiOptionChangePopup.OnBaseEquipmentSelectEvent += OnLeftDetailPopupOnlyInfo;
            }

            return _uiOptionChangePopup;
        }
    }

    /// <summary>
    /// Lazily created disassembly window. Its close event restores the buttons hidden when
    /// disassembly opened, and its select-cancel event resets the inventory selection.
    /// </summary>
    EquipmentDisAssemblyGUI uiDisAssemblyPopup
    {
        get
        {
            if (_uiDisAssemblyPopup == null)
            {
                EventGenerator.instance.UpdateGUI(GUIEventType.Create, WindowType.EquipmentDisAssembly);
                _uiDisAssemblyPopup = GUIManager.instance.GetWindow(WindowType.EquipmentDisAssembly) as EquipmentDisAssemblyGUI;
                _uiDisAssemblyPopup.OnCloseEvent += OnCloseDisAssembly;
                _uiDisAssemblyPopup.OnDisAssemblySelectCanceltEvent += OnDisAssemblySelectCancel;
            }

            return _uiDisAssemblyPopup;
        }
    }

    /// <summary>
    /// Setter is private; other classes change it only through SetUpdateCurrentShowGrade, which
    /// stores the value without refreshing tabs or lists.
    /// </summary>
    public int currentShowGrade
    {
        get { return _currentShowGrade; }
        private set { _currentShowGrade = value; }
    }

    [HideInInspector]
    public bool isFunc
    {
        get
        {
            if (currentEquipMenuType != EquipmentMenuType.Set && currentEquipMenuType != EquipmentMenuType.None)
                return true;

            return false;
        }
    }
    #endregion

    #region MonoBehaviour
	/// <summary>
	/// Subscriptions made here are to objects owned by this window or to the global menu-transfer
	/// event; they stay for the life of the object and are removed in OnDestroy.
	/// </summary>
	protected override void Awake ()
    {
        // GUI 정리
        uiEquipSetList.gameObject.SetActive(false);
        uiSmeltMaterial.gameObject.SetActive(true);

        // 장비 분해 버튼 Text 수정
        uiDisAssembleButton.titleText = StringTableManager.GetString(MenuType.EquipmentDisAssemble);

        // Event 등록
        EventGenerator.instance.OnEquipmentMenuMenuEvent += OnEquipmentMenuTrasnfer;
        UIEventListener.Get(uiTipButton.gameObject).onClick += OnTipButtonPressed;
        UIEventListener.Get(uiDisAssembleButton.gameObject).onClick += OnDisassembleButtonPressed;

        uiEquipSetList.OnBaseEquipmentSelectEvent += OnLeftDetailPopup;
        uiEquipSetList.OnEquipmentSetEvent += OnSetMenuSetEquip;
        uiEquipSetList.OnSelectHeroEvent += OnSelectHero;

        // Inventory clicks go to OnSelectItemInRightInventory, and opening the inventory's sort
        // popup closes both detail sides so they do not overlap it.
        rightInventory.OnSelectItemEvent += OnSelectItemInRightInventory; 
        rightInventory.OnOpenEquipSortPopupEvent += CloseDetailPopup;
	}

    /// <summary>
    /// Tab clicks and server inventory results are handled only while the window is enabled;
    /// OnDisable removes exactly these handlers again.
    /// </summary>
    protected override void OnEnable()
    {
        EventGenerator.instance.OnEquipInventory += OnEquipInventory;
        for (int i = 0; i < tabButton.Length; ++i)
        {
            UIEventListener.Get(tabButton[i].gameObject).onClick += OnClickTab;
        }
    }

    protected override void OnDisable()
    {
        // Guarded in case the EventGenerator singleton no longer exists when this object is
        // disabled.
        if (EventGenerator.instance != null)
            EventGenerator.instance.OnEquipInventory -= OnEquipInventory;

        for (int i = 0; i < tabButton.Length; ++i)
        {
            // Skips tab buttons whose objects are already destroyed, since UnityEngine.Object
            // compares equal to null after destruction.
            if (tabButton[i] == null)
                continue;

            UIEventListener.Get(tabButton[i].gameObject).onClick -= OnClickTab;
        }
    }

	/// <summary>
	/// Overrides Start with no body and no base call, so the base Start does not run for this
	/// window.
	/// </summary>
	protected override void Start ()
    {
	
	}

    /// <summary>
    /// Undoes every subscription made in Awake, CreateEquipPopups and the lazy getters, then closes
    /// and destroys the six instantiated detail popups.
    /// </summary>
    protected override void OnDestroy()
    {
        // Event 해제
        if (EventGenerator.instance != null)
            EventGenerator.instance.OnEquipmentMenuMenuEvent -= OnEquipmentMenuTrasnfer;

        if (uiTipButton != null)
            UIEventListener.Get(uiTipButton.gameObject).onClick -= OnTipButtonPressed;

        if (uiDisAssembleButton != null)
            UIEventListener.Get(uiDisAssembleButton.gameObject).onClick -= OnDisassembleButtonPressed;
    
        // The three right-side popups are created together in CreateEquipPopups, so testing
        // uiRightDetailPopup alone tells whether all three exist.
        if (uiRightDetailPopup != null)
        {
            uiRightDetailPopup.OnCloseEvent -= OnCloseButtonFromRightDetailPopup;
            uiRightDetailPopup.OnGradeUPButtonEvent -= OpenGradeUPPopup;
            uiRightDetailPopup.OnSmeltButtonEvent -= OpenSmeltPopup;
            uiRightDetailPopup.OnEquipSetUnSetEvent -= OnSetEquipFromRightDetailPopup;
            uiRightDetailPopup.OnEquipChangeEvent -= OnChangeEquipFromRightDetailPopup;
            uiRightDetailPopup.OnOptionButtonEvent -= OnOpenOptionChange;
            uiRightDetailPopup.CloseWindow();

            uiRightDetailWithSetPopup.OnCloseEvent -= OnCloseButtonFromRightDetailPopup;
            uiRightDetailWithSetPopup.OnGradeUPButtonEvent -= OpenGradeUPPopup;
            uiRightDetailWithSetPopup.OnSmeltButtonEvent -= OpenSmeltPopup;
            uiRightDetailWithSetPopup.OnEquipSetUnSetEvent -= OnSetEquipFromRightDetailPopup;
            uiRightDetailWithSetPopup.OnEquipChangeEvent -= OnChangeEquipFromRightDetailPopup;
            uiRightDetailWithSetPopup.OnOptionButtonEvent -= OnOpenOptionChange;
            uiRightDetailWithSetPopup.CloseWindow();

            uiRightDetailWithPlatinumPopup.OnCloseEvent -= OnCloseButtonFromRightDetailPopup;
            uiRightDetailWithPlatinumPopup.OnGradeUPButtonEvent -= OpenGradeUPPopup;
            uiRightDetailWithPlatinumPopup.OnSmeltButtonEvent -= OpenSmeltPopup;
            uiRightDetailWithPlatinumPopup.OnEquipSetUnSetEvent -= OnSetEquipFromRightDetailPopup;
            uiRightDetailWithPlatinumPopup.OnEquipChangeEvent -= OnChangeEquipFromRightDetailPopup;
            uiRightDetailWithPlatinumPopup.OnOptionButtonEvent -= OnOpenOptionChange;
            uiRightDetailWithPlatinumPopup.CloseWindow();

            // These are instances made with Instantiate in CreateEquipPopups, so this window
            // destroys them itself after closing them.
            UtilFunc.Destroy(uiRightDetailWithPlatinumPopup.gameObject);
            UtilFunc.Destroy(uiRightDetailWithSetPopup.gameObject);
            UtilFunc.Destroy(uiRightDetailPopup.gameObject);
        }

        // Same reasoning as the right side: one null test covers all three left popups.
        if (uiLeftDetailPopup != null)
        {
            uiLeftDetailPopup.OnCloseEvent -= OnCloseButtonFromLeftDetailPopup;
            uiLeftDetailPopup.OnGradeUPButtonEvent -= OpenGradeUPPopup;
            uiLeftDetailPopup.OnSmeltButtonEvent -= OpenSmeltPopup;
            uiLeftDetailPopup.OnOptionButtonEvent -= OnOpenOptionChange;
            uiLeftDetailPopup.CloseWindow();

            uiLeftDetailWithSetPopup.OnCloseEvent -= OnCloseButtonFromLeftDetailPopup;
            uiLeftDetailWithSetPopup.OnGradeUPButtonEvent -= OpenGradeUPPopup;
            uiLeftDetailWithSetPopup.OnSmeltButtonEvent -= OpenSmeltPopup;
            uiLeftDetailWithSetPopup.OnOptionButtonEvent -= OnOpenOptionChange;
            uiLeftDetailWithSetPopup.CloseWindow();

            uiLeftDetailWithPlatinumPopup.OnCloseEvent -= OnCloseButtonFromLeftDetailPopup;
            uiLeftDetailWithPlatinumPopup.OnGradeUPButtonEvent -= OpenGradeUPPopup;
            uiLeftDetailWithPlatinumPopup.OnSmeltButtonEvent -= OpenSmeltPopup;
            uiLeftDetailWithPlatinumPopup.OnOptionButtonEvent -= OnOpenOptionChange;
            uiLeftDetailWithPlatinumPopup.CloseWindow();

            UtilFunc.Destroy(uiLeftDetailWithPlatinumPopup.gameObject);
            UtilFunc.Destroy(uiLeftDetailWithSetPopup.gameObject);
            UtilFunc.Destroy(uiLeftDetailPopup.gameObject);
        }

        // Tests the backing field; the property read that follows then returns the cached window
        // instead of creating a new one.
        if (_uiGradeUPPopup != null)
        {
            uiGradeUPPopup.OnGradeUPEquipmentEvent -= OnEquipmentComposeStart;
            uiGradeUPPopup.OnForceBackEvent -= OnCloseButtonPressed;
            uiGradeUPPopup.OnCompleteComposeEffectEvent -= OnCompleteEquipComose;
            uiGradeUPPopup.OnBaseEquipmentSelectEvent -= OnLeftDetailPopupOnlyInfo;
        }

        if (_uiSmeltPopup != null)
        {
            uiSmeltPopup.OnSmeltEquipmentEvent -= OnEquipmentComposeStart;
            uiSmeltPopup.OnForceBackEvent -= OnCloseButtonPressed;
            uiSmeltPopup.OnCompleteComposeEffectEvent -= OnCompleteEquipComose;
            uiSmeltPopup.OnBaseEquipmentSelectEvent -= OnLeftDetailPopupOnlyInfo;
        }

        if (_uiOptionChangePopup != null)
        {
            uiOptionChangePopup.OnOptionChangeEquipmentEvent -= OnEquipmentComposeStart;
            uiOptionChangePopup.OnBaseEquipmentSelectEvent -= OnLeftDetailPopupOnlyInfo;
        }

        if (uiEquipSetList != null)
        {
            uiEquipSetList.OnBaseEquipmentSelectEvent -= OnLeftDetailPopup;
            uiEquipSetList.OnEquipmentSetEvent -= OnSetMenuSetEquip;
            uiEquipSetList.OnSelectHeroEvent -= OnSelectHero;
        }

        if (_uiDisAssemblyPopup != null)
        {
            uiDisAssemblyPopup.OnCloseEvent -= OnCloseDisAssembly;
            uiDisAssemblyPopup.OnDisAssemblySelectCanceltEvent -= OnDisAssemblySelectCancel;
        }

        if (rightInventory != null)
        {
            rightInventory.OnSelectItemEvent -= OnSelectItemInRightInventory;
            rightInventory.OnOpenEquipSortPopupEvent -= CloseDetailPopup;
        }
    }

    /// <summary>
    /// Runs the Set-mode opening sequence once while hidden from the player. Any exception is
    /// caught, so the finally block still hides the hero list and the window and clears
    /// isPreparingWindow.
    /// </summary>
    public override void PrepareWindow ()
    {
        try
        {
            // While true, UpdateNewEquip returns at once and OpenWindow skips the package-shop
            // check.
            isPreparingWindow = true;

            // window 처리..
            this.gameObject.SetActive(true);

            // Starting state for a fresh open: no back target, no mode, and no selected hero or
            // item.
            backMenuType = EquipmentMenuTransferType.None;
            currentEquipMenuType = EquipmentMenuType.None;

            // 초기 등급으로 설정..
            currentShowGrade = 1;

            // Each optional reference is null-checked here, because preparation must reach the
            // finally block.
            if (rightInventory != null)
                rightInventory.CloseWindow();

            if (uiSmeltMaterial != null)
                uiSmeltMaterial.UpdateDisplay(currentShowGrade);
    
            selectEquipInstanceID = -1;
            selectInvenCreatureID = -1;

            // Builds the six detail popups on the first call and returns at once afterwards;
            // CloseAllMenu below then has real popups to close.
            CreateEquipPopups();

            // 1. 오픈시 Close Popup
            CloseAllMenu();

            // 2. OpenSetEquip
            currentEquipMenuType = EquipmentMenuType.Set;

            if (uiEquipSetList != null)
            {
                uiEquipSetList.ClearSelectDisplay();
                uiEquipSetList.UpdateArrowForSet(EquipCategory.None, null);
                uiEquipSetList.UpdateDisplay(currentShowGrade);
            }

            // A base id of -1 configures the inventory with no base item, which is what Set mode
            // uses.
            OpenInventory(-1);
		}
        catch(System.Exception)
        {
        }
        finally
        {
            // Always leaves both the hero list and the window inactive, whether preparation
            // succeeded or threw.
            if (uiEquipSetList != null)
                uiEquipSetList.gameObject.SetActive(false);

            gameObject.SetActive(false);
            isPreparingWindow = false;
        }
    }

    /// <summary>
    /// Refreshes the new-equipment markers and may start the next pending equipment tutorial before
    /// the window opens. The LordInfo bar is reopened and set to the equipment-menu layout each
    /// time.
    /// </summary>
    public override bool OpenWindow()
    {
        UpdateNewEquip();
        ExecuteEquipmentTutorial();

        LordInfoGUI uiLordInfo = GUIManager.instance.GetWindow(WindowType.LordInfo) as LordInfoGUI;
        uiLordInfo.OpenWindow();
        uiLordInfo.InitAsMenu(MenuType.EquipmentMenu);
        // The LordInfo handlers are added on every open (once, however often it opens) and removed
        // in CloseWindow.
        uiLordInfo.OnCloseButtonInLordInfoEvent -= OnCloseButtonPressed;
        uiLordInfo.OnHomeButtonInLordInfoEvent -= OnHomeButtonPressed;
        uiLordInfo.OnCloseButtonInLordInfoEvent += OnCloseButtonPressed;
        uiLordInfo.OnHomeButtonInLordInfoEvent += OnHomeButtonPressed;

        // During preparation the package-shop popup must not appear, so the base open happens
        // without it.
        if (isPreparingWindow)
            return base.OpenWindow();

        // The package-shop popup is offered only when no tutorial is running.
        if (TutorialManager.instance.curTutorialState == TutorialNumbering.None)
		    PackageShopManager.instance.CheckAndShowPopup(PackageShopPopupSceneType.EquipmentMenu, null);

        return base.OpenWindow();
    }
    
    /// <summary>
    /// Reverses OpenWindow: closes the LordInfo bar and detaches its handlers, closes every
    /// sub-window and the inventory through CloseAllMenu, then releases the hero list's atlas and
    /// hides the list.
    /// </summary>
    public override bool CloseWindow()
    {
        LordInfoGUI uiLordInfo = GUIManager.instance.GetWindow(WindowType.LordInfo) as LordInfoGUI;
        uiLordInfo.CloseWindow();
        uiLordInfo.OnCloseButtonInLordInfoEvent -= OnCloseButtonPressed;
        uiLordInfo.OnHomeButtonInLordInfoEvent -= OnHomeButtonPressed;

        CloseAllMenu();

        uiEquipSetList.ClearAtlas();
        uiEquipSetList.gameObject.SetActive(false);
        return base.CloseWindow();
	}

    #endregion

    #region public Methods
    /// <summary>
    /// Entry point from other menus. During a tutorial the work is handed to UpdataDisplayWindow,
    /// which waits for the tutorial's server request before resetting to grade 1.
    /// </summary>
    public void UpdateDisplay(EquipmentMenuTransferType type)
    {
        if (TutorialManager.instance.curTutorialState != TutorialNumbering.None)
        {
            StartCoroutine(UpdataDisplayWindow(type));

            return;
        }

        // backMenuType is replaced only when it already holds a target; when it is None it stays
        // None, whatever type is passed in.
        if (backMenuType != EquipmentMenuTransferType.None)
            backMenuType = type;

        // The mode is cleared before OpenWindow, and OpenEquipSetPopup at the end puts the window
        // back into Set mode.
        currentEquipMenuType = EquipmentMenuType.None;

        rightInventory.CloseWindow();

        OpenWindow();

        uiSmeltMaterial.UpdateDisplay(currentShowGrade);

        // Highlights the tab for the kept grade; for example, grade 2 turns tabButton[1] on and
        // all other tabs off.
        ChangeGradeTab(currentShowGrade);

        selectEquipInstanceID = -1;
        selectInvenCreatureID = -1;

        OpenEquipSetPopup();
    }

    /// <summary>
    /// Opens the menu focused on one hero slot at the given grade. If the slot holds an item, that
    /// item is shown in the left popup; otherwise the inventory is pointed at the slot's category
    /// so the player can pick a replacement.
    /// </summary>
    public void UpdateDisplay(EquipmentMenuTransferType type, long creatureID, long equipID, int grade, EquipCategory category)
    {
        if (TutorialManager.instance.curTutorialState != TutorialNumbering.None)
        {
            StartCoroutine(UpdataDisplayWindow(type));
            return;
        }

        if (backMenuType != EquipmentMenuTransferType.None)
            backMenuType = type;

        currentEquipMenuType = EquipmentMenuType.None;
        // The grade is stored before OpenWindow so the tabs, material display and lists below all
        // use it.
        currentShowGrade = grade;

        rightInventory.CloseWindow();

        OpenWindow();

        uiSmeltMaterial.UpdateDisplay(currentShowGrade);

        ChangeGradeTab(currentShowGrade);

        OpenEquipSetPopup();
        uiEquipSetList.MoveAtFirst(creatureID); // 캐릭터를 가운데로 위치시킨다.
        // Recorded for later equip calls; OnLeftDetailPopup below also sets it again.
        selectInvenCreatureID = creatureID;

        // 선택한 것이 내구도 포함 장비인지, 비어있는 장비인지 파악.
        selectEquipInstanceID = equipID;

        // A null result means the slot is empty; equipID may be an id for which the inventory has
        // no item.
        InventoryEquipmentData invenData = InventoryEquipmentManager.instance.GetItem(equipID);
        
        // 선택한 장비가 있을 경우.
        if (invenData != null)
        {
            uiEquipSetList.SelectElementWithCategory(creatureID, category);
            // OpenEquipSetPopup has just set Set mode, which OnLeftDetailPopup requires before it
            // opens anything.
            OnLeftDetailPopup(equipID, true, creatureID, category);
        }
        // 선택한 장비가 없을 경우.
        else
        {
            uiEquipSetList.SelectElementWithCategory(creatureID, category);

            InventoryCreatureData invenCreatureData = InventoryCreatureManager.instance.GetItem(creatureID);

            // Points the inventory at this category for the hero's data id. When that fails,
            // ClearArrow(true) clears the arrows and selection on both panels.
            bool isSetSuccess = rightInventory.SetArrowAsCategory(category, invenCreatureData.dataId);

            if (isSetSuccess)
            {
                rightInventory.UpdateDisplayAllItem();
            }
            else
            {
                // 실패
                ClearArrow(true);
            }
        }
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Tutorial path of UpdateDisplay: waits one frame at a time while the tutorial awaits a server
    /// reply, then resets to grade 1 in Set mode. Unlike the direct path, it always overwrites
    /// backMenuType and does not call OpenWindow or ChangeGradeTab.
    /// </summary>
    private IEnumerator UpdataDisplayWindow(EquipmentMenuTransferType type)
    {
        while (TutorialManager.instance.IsWaitServerRequest)
            yield return null;

        backMenuType = type;
        currentEquipMenuType = EquipmentMenuType.None;
        currentShowGrade = 1;

        rightInventory.CloseWindow();

        uiSmeltMaterial.UpdateDisplay(currentShowGrade);
        
        selectEquipInstanceID = -1;
        selectInvenCreatureID = -1;

        OpenEquipSetPopup();
    }

    /// <summary>
    /// Closes both detail sides and forgets both selections, so no stale id reaches StartEquipSet
    /// or the message-box handlers.
    /// </summary>
    private void CloseDetailPopup()
    {
        CloseRightPopups();
        CloseLeftPopups();

        selectEquipInstanceID = -1;
        selectInvenCreatureID = -1;
    }

    /// <summary>
    /// Called first by every mode switch, so no grade-up, smelt, option-change or disassembly
    /// window and no detail popup survives into the next mode.
    /// </summary>
    private void CloseAllMenu()
    {
        // 매뉴가 닫히면 팝업도 모두 닫자.
        CloseDetailPopup();

        GUIManager.instance.CloseWindow(WindowType.EquipmentGradeUp);
        GUIManager.instance.CloseWindow(WindowType.EquipmentSmelt);
        GUIManager.instance.CloseWindow(WindowType.EquipmentOptionChange);

        // Closing disassembly through GUIManager is separate from OnCloseDisAssembly, which
        // restores the hidden buttons when the disassembly window raises its close event.
        GUIManager.instance.CloseWindow(WindowType.EquipmentDisAssembly);

        rightInventory.CloseWindow();
    }

    /// <summary>
    /// Used by tutorial code to force the inventory to refresh all of its items.
    /// </summary>
    public void UpdateInventoryOnTutorial()
    {
        rightInventory.AllUpdateItems(true);
    }

    /// <summary>
    /// Makes one right and one left copy of each of the three detail templates, parented under this
    /// window. Right copies sit at x 320 and left copies at x -369, both at y -225.
    /// </summary>
    private void CreateEquipPopups()
    {
        if (uiRightDetailPopup != null)
            return;

        // The templates come from the WidgetGUIPrefabs window; the instances created below are the
        // ones this class uses.
        WidgetGUIPrefabs uiPrefabs = GUIManager.instance.GetWindow(WindowType.WidgetGUIPrefabs) as WidgetGUIPrefabs;
        EquipmentDetailPopup uiPop = uiPrefabs.equipmentDetailPopupInEquipMenu;
        EquipmentDetailWithSetPopup uiPopHero = uiPrefabs.equipmentDetailSetPopupInEquipMenu;
        EquipmentDetailWithPlatinumPopup uiPopPlatinum = uiPrefabs.equipmentDetailPlatinumPopupInEquipMenu;
        
        // 왼쪽도 CreatureInfo랑은 이벤트가 약간 다를 뿐이지 일단 쓰자.
        Vector3 posRight = new Vector3(320f, -225f);
        Vector3 posLeft = new Vector3(-369f, -225f);
        // For each copy, the tween's from.x and to.x are set to the popup's own column, so an
        // animation does not carry it toward the template's x.
        TweenPosition tweenPos = null;

        // Detail
        uiRightDetailPopup = GameObject.Instantiate(uiPop) as EquipmentDetailPopup;
        UtilFunc.SetTransform(uiRightDetailPopup.gameObject, transform, uiPop.transform);
        uiRightDetailPopup.transform.localPosition = posRight;
        uiRightDetailPopup.isLeftPopop = false;
        tweenPos = uiRightDetailPopup.GetComponent<TweenPosition>();
        if (tweenPos != null)
        {
            tweenPos.to.x = posRight.x;
            tweenPos.from.x = posRight.x;
        }

        uiLeftDetailPopup = GameObject.Instantiate(uiPop) as EquipmentDetailPopup;
        UtilFunc.SetTransform(uiLeftDetailPopup.gameObject, transform, uiPop.transform);
        uiLeftDetailPopup.transform.localPosition = posLeft;
        uiLeftDetailPopup.isLeftPopop = true;
        tweenPos = uiLeftDetailPopup.GetComponent<TweenPosition>();
        if (tweenPos != null)
        {
            tweenPos.to.x = posLeft.x;
            tweenPos.from.x = posLeft.x;
        }

        // Detail With Set
        uiRightDetailWithSetPopup = GameObject.Instantiate(uiPopHero) as EquipmentDetailWithSetPopup;
        UtilFunc.SetTransform(uiRightDetailWithSetPopup.gameObject, transform, uiPopHero.transform);
        uiRightDetailWithSetPopup.transform.localPosition = posRight;
        uiRightDetailWithSetPopup.isLeftPopop = false;
        tweenPos = uiRightDetailWithSetPopup.GetComponent<TweenPosition>();
        if (tweenPos != null)
        {
            tweenPos.to.x = posRight.x;
            tweenPos.from.x = posRight.x;
        }

        uiLeftDetailWithSetPopup = GameObject.Instantiate(uiPopHero) as EquipmentDetailWithSetPopup;
        UtilFunc.SetTransform(uiLeftDetailWithSetPopup.gameObject, transform, uiPopHero.transform);
        uiLeftDetailWithSetPopup.transform.localPosition = posLeft;
        uiLeftDetailWithSetPopup.isLeftPopop = true;
        tweenPos = uiLeftDetailWithSetPopup.GetComponent<TweenPosition>();
        if (tweenPos != null)
        {
            tweenPos.to.x = posLeft.x;
            tweenPos.from.x = posLeft.x;
        }
        
        // Detail With Platinum
        uiRightDetailWithPlatinumPopup = GameObject.Instantiate(uiPopPlatinum) as EquipmentDetailWithPlatinumPopup;
        UtilFunc.SetTransform(uiRightDetailWithPlatinumPopup.gameObject, transform, uiPopPlatinum.transform);
        uiRightDetailWithPlatinumPopup.transform.localPosition = posRight;
        uiRightDetailWithPlatinumPopup.isLeftPopop = false;
        tweenPos = uiRightDetailWithPlatinumPopup.GetComponent<TweenPosition>();
        if (tweenPos != null)
        {
            tweenPos.to.x = posRight.x;
            tweenPos.from.x = posRight.x;
        }

        uiLeftDetailWithPlatinumPopup = GameObject.Instantiate(uiPopPlatinum) as EquipmentDetailWithPlatinumPopup;
        UtilFunc.SetTransform(uiLeftDetailWithPlatinumPopup.gameObject, transform, uiPopPlatinum.transform);
        uiLeftDetailWithPlatinumPopup.transform.localPosition = posLeft;
        uiLeftDetailWithPlatinumPopup.isLeftPopop = true;
        tweenPos = uiLeftDetailWithPlatinumPopup.GetComponent<TweenPosition>();
        if (tweenPos != null)
        {
            tweenPos.to.x = posLeft.x;
            tweenPos.from.x = posLeft.x;
        }
        

        // Detail
        uiRightDetailPopup.OnCloseEvent += OnCloseButtonFromRightDetailPopup;
        uiRightDetailPopup.OnGradeUPButtonEvent += OpenGradeUPPopup;
        uiRightDetailPopup.OnSmeltButtonEvent += OpenSmeltPopup;
        uiRightDetailPopup.OnEquipSetUnSetEvent += OnSetEquipFromRightDetailPopup;
        uiRightDetailPopup.OnEquipChangeEvent += OnChangeEquipFromRightDetailPopup;
        uiRightDetailPopup.OnOptionButtonEvent += OnOpenOptionChange;

        // Detail With Set
        uiRightDetailWithSetPopup.OnCloseEvent += OnCloseButtonFromRightDetailPopup;
        uiRightDetailWithSetPopup.OnGradeUPButtonEvent += OpenGradeUPPopup;
        uiRightDetailWithSetPopup.OnSmeltButtonEvent += OpenSmeltPopup;
        uiRightDetailWithSetPopup.OnEquipSetUnSetEvent += OnSetEquipFromRightDetailPopup;
        uiRightDetailWithSetPopup.OnEquipChangeEvent += OnChangeEquipFromRightDetailPopup;
        uiRightDetailWithSetPopup.OnOptionButtonEvent += OnOpenOptionChange;

        // Detail With Platinum
        uiRightDetailWithPlatinumPopup.OnCloseEvent += OnCloseButtonFromRightDetailPopup;
        uiRightDetailWithPlatinumPopup.OnGradeUPButtonEvent += OpenGradeUPPopup;
        uiRightDetailWithPlatinumPopup.OnSmeltButtonEvent += OpenSmeltPopup;
        uiRightDetailWithPlatinumPopup.OnEquipSetUnSetEvent += OnSetEquipFromRightDetailPopup;
        uiRightDetailWithPlatinumPopup.OnEquipChangeEvent += OnChangeEquipFromRightDetailPopup;
        uiRightDetailWithPlatinumPopup.OnOptionButtonEvent += OnOpenOptionChange;

        // Detail
        uiLeftDetailPopup.OnCloseEvent += OnCloseButtonFromLeftDetailPopup;
        uiLeftDetailPopup.OnGradeUPButtonEvent += OpenGradeUPPopup;
        uiLeftDetailPopup.OnSmeltButtonEvent += OpenSmeltPopup;
        uiLeftDetailPopup.OnOptionButtonEvent += OnOpenOptionChange;

        // Detail With Set
        uiLeftDetailWithSetPopup.OnCloseEvent += OnCloseButtonFromLeftDetailPopup;
        uiLeftDetailWithSetPopup.OnGradeUPButtonEvent += OpenGradeUPPopup;
        uiLeftDetailWithSetPopup.OnSmeltButtonEvent += OpenSmeltPopup;
        uiLeftDetailWithSetPopup.OnOptionButtonEvent += OnOpenOptionChange;

        // Detail With Platinum
        uiLeftDetailWithPlatinumPopup.OnCloseEvent += OnCloseButtonFromLeftDetailPopup;
        uiLeftDetailWithPlatinumPopup.OnGradeUPButtonEvent += OpenGradeUPPopup;
        uiLeftDetailWithPlatinumPopup.OnSmeltButtonEvent += OpenSmeltPopup;
        uiLeftDetailWithPlatinumPopup.OnOptionButtonEvent += OnOpenOptionChange;
    }

    /// <summary>
    /// Configures the inventory for the current mode. The second argument and the extra base-item
    /// argument vary by mode: Smelt, Set and Transcend pass 1, GradeUP and OptionChange pass 0, and
    /// DisAssembly passes 10. Any other mode, including None, leaves the inventory unconfigured.
    /// </summary>
    private void InitInventoryAsCurrentEquipMenuType(long baseEquipID)
    {
        InventoryEquipmentData baseEquip = InventoryEquipmentManager.instance.GetItem(baseEquipID);

        // The disassemble button is shown for every mode and hidden again only for Transcend
        // below.
        uiDisAssembleButton.gameObject.SetActive(true);

        if (currentEquipMenuType == EquipmentMenuType.Smelt)
        {
            // Every branch passes currentShowGrade, so the inventory follows the selected tab in
            // every mode.
            rightInventory.InitEquipMenu(InventoryKind.Equipment, 1, currentShowGrade, 
                    EquipCategory.None, EquipQuality.None, -1, currentEquipMenuType);
        }
        else if (currentEquipMenuType == EquipmentMenuType.GradeUP)
        {
            rightInventory.InitEquipMenu(InventoryKind.Equipment, 0, 
                    currentShowGrade, EquipCategory.None, EquipQuality.None, -1, currentEquipMenuType);
        }
        else if (currentEquipMenuType == EquipmentMenuType.Set)
        {
            rightInventory.InitEquipMenu(InventoryKind.Equipment, 1,
                    currentShowGrade, EquipCategory.None, EquipQuality.None, -1, currentEquipMenuType);
        }
        else if (currentEquipMenuType == EquipmentMenuType.OptionChange)
        {
            rightInventory.InitEquipMenu(InventoryKind.Equipment, 0,
                    currentShowGrade, EquipCategory.None, EquipQuality.None, -1, currentEquipMenuType);
        }
        else if (currentEquipMenuType == EquipmentMenuType.DisAssembly)
        {
            rightInventory.InitEquipMenu(InventoryKind.Equipment, 10,
                     currentShowGrade, EquipCategory.None, EquipQuality.None, -1, currentEquipMenuType);
        }
        else if (currentEquipMenuType == EquipmentMenuType.Transcend)
        {
            uiDisAssembleButton.gameObject.SetActive(false);
            // Only Transcend passes the base equipment looked up above; other modes ignore
            // baseEquipID.
            rightInventory.InitEquipMenu(InventoryKind.Equipment, 1, 
                    currentShowGrade, EquipCategory.None, EquipQuality.None, -1, currentEquipMenuType, baseEquip);
        }
    }

    /// <summary>
    /// Order matters: configure for the mode first, then clear the selection and impossible marks,
    /// then open; the existing note says the open also refreshes the display.
    /// </summary>
    private void OpenInventory(long baseEquipID)
    {
        InitInventoryAsCurrentEquipMenuType(baseEquipID);

        // openwindow 하면서 업데이트.
        rightInventory.ClearSelectAndImpossible();
        rightInventory.OpenInventory();
    }

    /// <summary>
    /// Returns to the resting Set mode: closes everything, resets the hero list's selection and
    /// arrows, redraws it for the current grade, and reopens the inventory with no base item.
    /// </summary>
    public void OpenEquipSetPopup()
    {
        CloseAllMenu();
        currentEquipMenuType = EquipmentMenuType.Set;
        SoundManager.PlayTouchSound(UITouchSoundType.Popup);

        uiEquipSetList.ClearSelectDisplay();
        uiEquipSetList.UpdateArrowForSet(EquipCategory.None, null);
        uiEquipSetList.UpdateDisplay(currentShowGrade);

        OpenInventory(-1);
    }

    /// <summary>
    /// Like OpenEquipSetPopup, but it plays no sound and refreshes the hero list at its current
    /// index instead of clearing its selection, so the list keeps its position after leaving a
    /// sub-mode.
    /// </summary>
    private void OpenEquipSetListCurrent()
    {
        CloseAllMenu();
        currentEquipMenuType = EquipmentMenuType.Set;
        uiEquipSetList.UpdateAllItemAtCurrentIndex();

        OpenInventory(-1);
    }
   
    /// <summary>
    /// The rule check runs before anything changes: on failure only the returned reason is shown
    /// and the current mode stays open.
    /// </summary>
    public void OpenGradeUPPopup(long baseEquipID)
    {
        string disableString = string.Empty;
        bool isGradeUP = GameRule.CanEquipmentEnchantUP(baseEquipID, out disableString);

        // 체크가 먼저..
        if (isGradeUP == false)
        {
            AlarmManager.instance.AlarmClientMessage(disableString);
            return;
        }

        SoundManager.PlayTouchSound(UITouchSoundType.Popup);
        // CloseAllMenu clears selectEquipInstanceID through CloseDetailPopup, so the base id is
        // stored only after it.
        CloseAllMenu();
        currentEquipMenuType = EquipmentMenuType.GradeUP;

        selectEquipInstanceID = baseEquipID;
        OpenInventory(selectEquipInstanceID);

        // The first read of uiGradeUPPopup creates the window and subscribes its events.
        uiGradeUPPopup.OpenWindow();
        uiGradeUPPopup.UpdateDisplay(baseEquipID);
    }

    /// <summary>
    /// Same flow as OpenGradeUPPopup for smelting: rule check, close everything, switch mode, store
    /// the base id, rebuild the inventory, then fill the smelt window.
    /// </summary>
    public void OpenSmeltPopup(long baseEquipID)
    {
        string disableString = string.Empty;
        bool isSmelt = GameRule.CanEquipmentSmelt(baseEquipID, out disableString);

        if (isSmelt == false)
        {
            AlarmManager.instance.AlarmClientMessage(disableString);
            return;
        }

        SoundManager.PlayTouchSound(UITouchSoundType.Popup);
        CloseAllMenu();
        currentEquipMenuType = EquipmentMenuType.Smelt;

        selectEquipInstanceID = baseEquipID;
        OpenInventory(selectEquipInstanceID);
        uiSmeltPopup.UpdateDisplay(baseEquipID);
    }

    /// <summary>
    /// Same flow for option change; the local flag holds the result of CanEquipmentChangeOption.
    /// </summary>
    public void OnOpenOptionChange(long baseEquipID)
    {
        string disableString = string.Empty;
        bool isSmelt = GameRule.CanEquipmentChangeOption(baseEquipID, out disableString);

        if (isSmelt == false)
        {
            AlarmManager.instance.AlarmClientMessage(disableString);
            return;
        }

        SoundManager.PlayTouchSound(UITouchSoundType.Popup);
        CloseAllMenu();

        currentEquipMenuType = EquipmentMenuType.OptionChange;

        selectEquipInstanceID = baseEquipID;
        OpenInventory(selectEquipInstanceID);
        uiOptionChangePopup.UpdateDisplay(baseEquipID);
    }

    /// <summary>
    /// Before the EquipExtract tutorial is cleared, it switches to the first tab (grade 1) and
    /// raises IsExeExtractTutorial; CloseAndOpen then starts the tutorial, whose event later opens
    /// disassembly. Once cleared, disassembly opens directly.
    /// </summary>
    private void OnDisassembleButtonPressed(GameObject go)
    {
        SoundManager.PlayTouchSound(UITouchSoundType.Popup);
        UpdateNewEquip();

        if (!TutorialManager.instance.IsGetTutorialClear(TutorialNumbering.EquipExtract))
        {
            IsExeExtractTutorial = true;

            SelectTab(0);
        }
        else
        {
            OnOpenEquipmentDisassemblyPopUp();
        }
    }

    /// <summary>
    /// Removes itself from the tutorial event first, so a tutorial-triggered open runs only once
    /// for each registration made in CloseAndOpen.
    /// </summary>
    private void OnOpenEquipmentDisassemblyPopUp()
    {
        EventGenerator.instance.OnTutorialEquipExtractPopup -= OnOpenEquipmentDisassemblyPopUp;

        // The mode is set before OpenInventory so the inventory is configured for disassembly.
        currentEquipMenuType = EquipmentMenuType.DisAssembly;

        // 모든 팝업 끄고 장착된 것 끄고 탭 누른것처럼 보이고 리스트 Repos 해야함..
        CloseDetailPopup();
        CloseAllMenu();
        ClearArrow(true);

        selectEquipInstanceID = -1;

        // InventoryEquip도 엽니다.     
        OpenInventory(selectEquipInstanceID);

        // 버튼 숨기기..
        uiDisAssembleButton.gameObject.SetActive(false);
        uiTipButton.gameObject.SetActive(false);
        // Buttons and the hero list scroll bar stay hidden until the disassembly window raises its
        // close event, which OnCloseDisAssembly handles.
        uiEquipSetList.HideScrollBar(true);

        // The grade is handed over before OpenWindow, so the disassembly window opens on the same
        // grade as the tabs.
        uiDisAssemblyPopup.currentShowGrade = currentShowGrade;
        uiDisAssemblyPopup.OpenWindow();
    }

    /// <summary>
    /// Cancelling a selection inside disassembly keeps the mode, clears the inventory selection and
    /// redraws it, and closes the left popup that showed the deselected item.
    /// </summary>
    private void OnDisAssemblySelectCancel()
    {
        currentEquipMenuType = EquipmentMenuType.DisAssembly;

        selectEquipInstanceID = -1;

        rightInventory.ClearSelectItems(false);
        rightInventory.UpdateDisplayAllItem();
        rightInventory.OpenWindow();

        CloseLeftPopups();
    }

    /// <summary>
    /// Undoes the hiding done in OnOpenEquipmentDisassemblyPopUp.
    /// </summary>
    private void OnCloseDisAssembly()
    {
        uiEquipSetList.HideScrollBar(false);
        uiDisAssembleButton.gameObject.SetActive(true);
        uiTipButton.gameObject.SetActive(true);
    }

    /// <summary>
    /// Resolves the id through the inventory; an unknown id gives null, which the overload below
    /// treats as "close only".
    /// </summary>
    private void OpenLeftDetailPopup(long equipID, EquipmentDetailPopupType type)
    {
        InventoryEquipmentData invenData = InventoryEquipmentManager.instance.GetItem(equipID);
        OpenLeftDetailPopup(invenData, type);
    }

    /// <summary>
    /// Left popups are always closed first, so a null item simply leaves the left side empty.
    /// </summary>
    private void OpenLeftDetailPopup(InventoryEquipmentData equipData, EquipmentDetailPopupType type)
    {
        CloseLeftPopups();

        if (equipData == null)
            return;

        // While disassembly is open, the plain popup is always used and moved to its alchemy
        // position, even for set or platinum items.
        if (GUIManager.instance.IsOpen(WindowType.EquipmentDisAssembly))
        {
            uiLeftDetailPopup.SetPositionOnAlchemy();
            uiLeftDetailPopup.UpdateDisplay(equipData, type);
        }
        else if (equipData.isSetEquip())
        {
            uiLeftDetailWithSetPopup.UpdateDisplay(equipData, type);
        }
        else if (equipData.isPlatinumEquip())
        {
            uiLeftDetailWithPlatinumPopup.UpdateDisplay(equipData, type);
        }
        else
        {
            uiLeftDetailPopup.UpdateDisplay(equipData, type);
        }

        // Opening a left popup can turn the right popup into swap mode; see
        // OpenRightDetailPopupAsChangeMode.
        OpenRightDetailPopupAsChangeMode();

        // 좌측팝업 열기 전 정렬 모드를 닫아준다.
        rightInventory.CloseSortPopup();
    }

    private void OpenRightDetailPopup(long equipID, EquipmentDetailPopupType type)
    {
        InventoryEquipmentData invenData = InventoryEquipmentManager.instance.GetItem(equipID);
        OpenRightDetailPopup(invenData, type);
    }

    /// <summary>
    /// Right side counterpart: closes the right popups, then shows the one that matches the item
    /// kind.
    /// </summary>
    private void OpenRightDetailPopup(InventoryEquipmentData equipData, EquipmentDetailPopupType type)
    {
        CloseRightPopups();

        if (equipData == null)
            return;

        // A new right-side selection must pass the set precondition again, so an earlier
        // confirmation is dropped.
        isConfirmSetEquipPrecondition = false;

        // 특수 장비일 경우 구분.
        if (equipData.isSetEquip())
        {
            uiRightDetailWithSetPopup.UpdateDisplay(equipData, type);
        }
        else if (equipData.isPlatinumEquip())
        {
            uiRightDetailWithPlatinumPopup.UpdateDisplay(equipData, type);
        }
        else
        {
            uiRightDetailPopup.UpdateDisplay(equipData, type);
        }

        OpenRightDetailPopupAsChangeMode();

        // 우측팝업 열기 전 정렬 모드를 닫아준다.
        rightInventory.CloseSortPopup();
    }

    /// <summary>
    /// Returns the first open left popup in the order plain, set, platinum, or null when none is
    /// open.
    /// </summary>
    private EquipmentDetailPopup GetOpendLeftDetailPopup()
    {
        EquipmentDetailPopup equipDetailPop = null;

        if (uiLeftDetailPopup.isOpened)
        {
            equipDetailPop = uiLeftDetailPopup;
        }
        else if (uiLeftDetailWithSetPopup.isOpened)
        {
            equipDetailPop = uiLeftDetailWithSetPopup;
        }
        else if (uiLeftDetailWithPlatinumPopup.isOpened)
        {
            equipDetailPop = uiLeftDetailWithPlatinumPopup;
        }

        return equipDetailPop;
    }

    /// <summary>
    /// Same search on the right side.
    /// </summary>
    private EquipmentDetailPopup GetOpendRightDetailPopup()
    {
        EquipmentDetailPopup equipDetailPop = null;

        if (uiRightDetailPopup.isOpened)
        {
            equipDetailPop = uiRightDetailPopup;
        }
        else if (uiRightDetailWithSetPopup.isOpened)
        {
            equipDetailPop = uiRightDetailWithSetPopup;
        }
        else if (uiRightDetailWithPlatinumPopup.isOpened)
        {
            equipDetailPop = uiRightDetailWithPlatinumPopup;
        }

        return equipDetailPop;
    }

    /// <summary>
    /// Returns early before CreateEquipPopups has run; it also closes the divert window, which is
    /// opened from the left-side flow.
    /// </summary>
    private void CloseLeftPopups()
    {
        if (uiLeftDetailPopup == null)
            return;

        uiLeftDetailPopup.CloseWindow();
        uiLeftDetailWithSetPopup.CloseWindow();
        uiLeftDetailWithPlatinumPopup.CloseWindow();

        GUIManager.instance.CloseWindow(WindowType.EquipmentDivert);
    }

    private void CloseRightPopups()
    {
        if (uiRightDetailPopup == null)
            return;

        uiRightDetailPopup.CloseWindow();
        uiRightDetailWithSetPopup.CloseWindow();
        uiRightDetailWithPlatinumPopup.CloseWindow();
    }

    /// <summary>
    /// In Set mode only. When both sides are open, show the same category, and the left item can be
    /// worn by the selected hero, the right popup switches to swap mode and compares stats against
    /// the left item. When only the right popup is open, it returns to plain set mode. When both
    /// are open with different categories, nothing changes.
    /// </summary>
    private void OpenRightDetailPopupAsChangeMode()
    {
        if (currentEquipMenuType == EquipmentMenuType.Set)
        {
            // 왼쪽 크리처 정보 창, 오른쪽 장비 장착 상세 정보 창 둘다 열려 있으면.
            EquipmentDetailPopup leftEquipDetailPop = GetOpendLeftDetailPopup();
            EquipmentDetailPopup rightEquipDetailPop = GetOpendRightDetailPopup();
            
            if (leftEquipDetailPop != null && rightEquipDetailPop != null)
            {
                if (leftEquipDetailPop.category == rightEquipDetailPop.category)
                {
                    // The hero comes from selectInvenCreatureID, so a hero must already be
                    // selected for the wear check to pass.
                    InventoryCreatureData creatureData = InventoryCreatureManager.instance.GetItem(selectInvenCreatureID);
                    
                    if (GameRule.CanWeared(leftEquipDetailPop.invenEquipData, creatureData))
                    {
                        rightEquipDetailPop.ChangeSetToChange();
                        rightEquipDetailPop.UpdateEquipStat(leftEquipDetailPop.invenEquipData, true);

                        leftEquipDetailPop.UpdateEquipStat(null, true);
                    }
                }
            }
            else if(rightEquipDetailPop)
            {
                rightEquipDetailPop.ReturnChangeToSet();
                rightEquipDetailPop.UpdateEquipStat(null, false);
            }
        }
    }

    /// <summary>
    /// Resets the inventory arrow to no category, clears its selection and redraws it. With
    /// alsoSetList true, the hero list's arrows and selection are cleared as well.
    /// </summary>
    private void ClearArrow(bool alsoSetList = true)
    {
        rightInventory.SetArrowAsCategory(EquipCategory.None, -1);
        rightInventory.ClearSelectItems(false);
        rightInventory.UpdateDisplayAllItem();

        if (alsoSetList)
        {
            uiEquipSetList.UpdateArrowForSet(EquipCategory.None, null);
            uiEquipSetList.ClearSelectDisplay();
        }
    }

    /// <summary>
    /// Turns on the tab whose index + 1 equals grade and turns the rest off; a grade outside
    /// 1..tabButton.Length turns all tabs off.
    /// </summary>
    private void ChangeGradeTab(int grade)
    {
        for (int i = 0; i < tabButton.Length; ++i)
        {
            if ((i + 1) == grade)
            {
                tabButton[i].state = ButtonState.On;
            }
            else
            {
                tabButton[i].state = ButtonState.Off;
            }
        }
    }

    /// <summary>
    /// Converts a tab index to a grade (index 0 is grade 1), then highlights that tab and reloads
    /// the lists for it.
    /// </summary>
    private void SelectTab(int index)
    {
        int grade = index + 1;

        ChangeGradeTab(grade);
        ChangeGradeSort(grade);
    }

    /// <summary>
    /// Skipped during preparation. It rebuilds the list of newly obtained items, refreshes the hero
    /// list's new markers and clears the menu's new-equipment notification.
    /// </summary>
    private void UpdateNewEquip()
    {
        if (isPreparingWindow)
            return;

        InventoryEquipmentManager.instance.MakeNewOptainList();
        uiEquipSetList.UpdateNewDisplay();
        EventGenerator.instance.UpdateMenuNotify(MenuNotifyType.ShowNewEquipment, false);
    }
    #endregion

    #region Delegate Methods
    /// <summary>
    /// Handles an inventory click. A non-equipment (or null) item is ignored in disassembly and
    /// otherwise clears arrows and right popups. An equipment click records or clears
    /// selectEquipInstanceID, then acts by mode.
    /// </summary>
    void OnSelectItemInRightInventory(InventoryDataBase item, bool isSelect)
    {
        SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);

        InventoryEquipmentData invenEquipData = item as InventoryEquipmentData;
        if (invenEquipData == null)
        {
            if (currentEquipMenuType == EquipmentMenuType.DisAssembly)
                return;

            ClearArrow(true);
            CloseRightPopups();

            return;
        }

        if (isSelect)
        {
            selectEquipInstanceID = (item != null) ? item.instanceId : -1;
        }
        else
        {
            selectEquipInstanceID = -1;
        }

        switch (currentEquipMenuType)
        {
            // In Set mode, when both the hero list and the inventory point at a category, an item
            // of another category cancels the whole selection; for example, a hero slot chosen for
            // weapons and an armor click clears both arrows.
            case EquipmentMenuType.Set:
                {
                    // 장착이라 동일 종류가 강제됨.
                    if (uiEquipSetList.selectEquipCateogry != EquipCategory.None
                        && rightInventory.arrowCategory != EquipCategory.None
                        && uiEquipSetList.selectEquipCateogry != (EquipCategory)invenEquipData.data.equipCategory)
                    {
                        ClearArrow(true);
                        return;
                    }

                    if (isSelect)
                    {
                        OpenRightDetailPopup(invenEquipData, EquipmentDetailPopupType.EquipmentSet_Inventory);
                    }
                    else
                    {
                        CloseRightPopups();

                        // When the inventory arrow was set without a hero-list category,
                        // deselecting also drops that arrow, but keeps the hero list's state.
                        if ((rightInventory.arrowCategory != EquipCategory.None && uiEquipSetList.selectEquipCateogry == EquipCategory.None)
                            || item == null)
                        {
                            ClearArrow(false);
                        }
                    }
                }
                break;
            // Grade-up has no work here; Smelt, OptionChange and any other unlisted mode likewise
            // only update selectEquipInstanceID above.
            case EquipmentMenuType.GradeUP:
                break;
            // Each selected item is shown on the left and added to the disassembly list;
            // deselecting removes it and closes the left popups.
            case EquipmentMenuType.DisAssembly:
       
                if ( isSelect == true )
                {
                    if (uiLeftDetailPopup.isOpened || uiLeftDetailWithSetPopup.isOpened || uiLeftDetailWithPlatinumPopup.isOpened)
                    {
                        // When a left popup is already open, the close and reopen are split across
                        // a frame by DisAssemblyOpenPopup.
                        StartCoroutine(DisAssemblyOpenPopup(invenEquipData));
                    }
                    else
                    {
                        OpenLeftDetailPopup(invenEquipData, EquipmentDetailPopupType.EquipmentCompose_Ingredient);
                        uiDisAssemblyPopup.AddSelectEquipment(invenEquipData.instanceId);
                    }
                }
                else
                {
                    uiDisAssemblyPopup.RemoveSelectEquipment(invenEquipData.instanceId);

                    uiLeftDetailPopup.CloseWindow();
                    uiLeftDetailWithSetPopup.CloseWindow();
                    uiLeftDetailWithPlatinumPopup.CloseWindow();
                }
                break;
            // Transcend material selection: works only while the transcend window is open and has
            // a base item.
            case EquipmentMenuType.Transcend:
                {
                   EquipmentTranscendPopupGUI popup = GUIManager.instance.GetWindow(WindowType.EquipmentTranscend) as EquipmentTranscendPopupGUI;

                   if (popup == null || popup.isOpened == false)
                        return;

                   if (popup.baseEquipData == null)
                       return;

                   if (isSelect)
                   {
                       // A rejected material rebuilds the inventory around the base item and
                       // clears the material slot, which drops the rejected selection.
                       if (GameRule.CanEquipmentTranscendMaterial(popup.baseEquipData, invenEquipData, true) == false)
                       {
                           OpenInventory(popup.baseEquipData.instanceId);
                           popup.AddMaterial(null);
                       }
                       else
                       {
                           popup.AddMaterial(invenEquipData);    
                       }
                   }
                   else
                   {
                       popup.AddMaterial(null);
                   }
                }
                break;
        }
    }

    /// <summary>
    /// Closes all left popups, waits one frame, then opens the left popup for the new item and adds
    /// it to the disassembly list.
    /// </summary>
    private IEnumerator DisAssemblyOpenPopup(InventoryEquipmentData equipData)
    {
        uiLeftDetailPopup.CloseWindow();
        uiLeftDetailWithSetPopup.CloseWindow();
        uiLeftDetailWithPlatinumPopup.CloseWindow();

        yield return null;

        OpenLeftDetailPopup(equipData, EquipmentDetailPopupType.EquipmentCompose_Ingredient);
        uiDisAssemblyPopup.AddSelectEquipment(equipData.instanceId);
    }

    /// <summary>
    /// Stores the new grade and refreshes the materials at once; the lists reload one frame later
    /// in CloseAndOpen.
    /// </summary>
    private void ChangeGradeSort(int grade)
    {
        currentShowGrade = grade;
        uiSmeltMaterial.UpdateDisplay(currentShowGrade);

		StartCoroutine(CloseAndOpen());
    }

	/// <summary>
	/// Closes the inventory, waits a frame, then reopens Set mode for the new grade. If a
	/// disassemble press is pending, it then starts the extract tutorial and links its popup event
	/// to OnOpenEquipmentDisassemblyPopUp.
	/// </summary>
	IEnumerator CloseAndOpen()
	{
		rightInventory.CloseWindow();

		yield return null;

		OpenEquipSetPopup();

        if (IsExeExtractTutorial)
        {
            IsExeExtractTutorial = false;
            EventGenerator.instance.OnTutorialEquipExtractPopup -= OnOpenEquipmentDisassemblyPopUp;
            // Remove-then-add keeps a single subscription even if this runs more than once.
            EventGenerator.instance.OnTutorialEquipExtractPopup += OnOpenEquipmentDisassemblyPopUp;

            TutorialManager.instance.SendServerRequestTutorial(TutorialFileList.EquipExtract);
        }
	}

    /// <summary>
    /// In Set mode, closing the right popup clears the inventory selection and the hero-list
    /// arrows, and turns off the left popup's stat comparison.
    /// </summary>
    void OnCloseButtonFromRightDetailPopup()
    {
        if (currentEquipMenuType == EquipmentMenuType.Set)
        {
            rightInventory.ClearSelectItems(true);
            uiEquipSetList.UpdateArrowForSet(EquipCategory.None, null);

            EquipmentDetailPopup leftEquipDetailPop = GetOpendLeftDetailPopup();

            if (leftEquipDetailPop != null && leftEquipDetailPop.isOpened)
                leftEquipDetailPop.UpdateEquipStat(null, false);
        }
    }

    /// <summary>
    /// Equip button on the right popup; only takeOn is handled. First, at least one hero must have
    /// grade &gt;= currentShowGrade; for example, with tab grade 3 and heroes of grades 1 and 2,
    /// the player only sees a message.
    /// </summary>
    void OnSetEquipFromRightDetailPopup(InventoryEquipmentData invenEquipData, bool takeOn)
    {
        if( takeOn )
        {
            bool bExistCreature = false;

            for (int i = 0; i < InventoryCreatureManager.instance.items.Count; ++i)
            {
                if (InventoryCreatureManager.instance.items[i].grade >= currentShowGrade)
                {
                    bExistCreature = true;
                    break;
                }
            }

            if (bExistCreature == false)
            {
                AlarmManager.instance.AlarmClientMessage(ClientMessage.NoHaveCreatureNotEquipSet);

                return;
            }

            // 선택 중인 캐릭터가 없다면 아이템 내에서 선택하고 온거다.
            if (rightInventory.arrowCategory != EquipCategory.None)
            {
                StartEquipSet(selectInvenCreatureID, invenEquipData.instanceId);
            }
            // 캐릭터가 선행으로 열려있거나(우측 정보창), 선행으로 강제했거나(카테고리)
            else
            {
                uiLeftDetailPopup.CloseWindow();
                uiLeftDetailWithSetPopup.CloseWindow();
                uiLeftDetailWithPlatinumPopup.CloseWindow();

                uiEquipSetList.UpdateArrowForSet((EquipCategory)invenEquipData.data.equipCategory, invenEquipData);
            }

            // Always called on the set-item right popup, whichever right popup raised the event.
            uiRightDetailWithSetPopup.ActiveuiEquipCondeitionJobTween(true);
        }
    }

    /// <summary>
    /// Swap button: runs only while both sides are open, and equips equipID on the selected hero.
    /// </summary>
    void OnChangeEquipFromRightDetailPopup(long equipID)
    {
        EquipmentDetailPopup leftEquipDetailPop = GetOpendLeftDetailPopup();

        if (leftEquipDetailPop == null)
            return;

        EquipmentDetailPopup rightEquipDetailPop = GetOpendRightDetailPopup();

        if (rightEquipDetailPop == null)
            return;

        StartEquipSet(selectInvenCreatureID, equipID);
    }

    /// <summary>
    /// After a left close, the right popup is checked again and, with the left side now closed,
    /// goes back to plain set mode.
    /// </summary>
    void OnCloseButtonFromLeftDetailPopup()
    {
        uiEquipSetList.ClearSelectDisplay();
        OpenRightDetailPopupAsChangeMode();
    }

    /// <summary>
    /// Finds the clicked tab; a tab that is already on is ignored, so clicking the current grade
    /// does not reload anything.
    /// </summary>
    public void OnClickTab(GameObject go)
    {
        SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
        
        for (int i = 0; i < tabButton.Length; ++i)
        {
            if (tabButton[i].gameObject == go)
            {
                if (tabButton[i].state != ButtonState.On)
                {
                    SelectTab(i);
                }
            }
        }
    }

    /// <summary>
    /// Handles server and popup results for equipment actions, branching on the event type;
    /// creatureInstanceID and isSuccess are not read here.
    /// </summary>
    void OnEquipInventory(EquipInventoryEventType invenEvent , long instanceID, bool isSuccess, long creatureInstanceID)
    {
        if (invenEvent == EquipInventoryEventType.SetEquipment)
        {
			// 효과음
			SoundManager.PlaySFX(UISoundType.EquipSet, gameObject, SoundDirectoryType.UIEffect);

            // After equipping, popups and selections are cleared and the inventory arrow is reset
            // without touching the hero list, then all inventory items are redrawn.
            CloseDetailPopup();
            ClearArrow(false);
            
            rightInventory.AllUpdateItems(false);
        }
        else if (invenEvent == EquipInventoryEventType.OptionChange)
        {
            // Option change only refreshes materials and drops both selections; the option window
            // stays as it is.
            uiSmeltMaterial.UpdateDisplay(currentShowGrade);

            selectEquipInstanceID = -1;
            selectInvenCreatureID = -1;
        }
        else if (invenEvent == EquipInventoryEventType.DisAssembly)
        {
            // 해체는 목록이 표시되지 않는다.
            CloseDetailPopup();
        }
        else if (invenEvent == EquipInventoryEventType.CloseDisassemblyResult)
        {
            UpdateNewEquip();

            uiSmeltMaterial.UpdateDisplay(currentShowGrade);

            // 해체 팝업 UI 강제 열기
            OpenInventory(selectEquipInstanceID);
            rightInventory.ShowNewEquipmentTween();
        }
        else if (invenEvent == EquipInventoryEventType.DisAssemblyLock)
        {
            InventoryEquipmentData invenEquipData = InventoryEquipmentManager.instance.GetItem(instanceID);

            // A worn item is redrawn on its hero's row; an unworn one through a full inventory
            // refresh.
            if (invenEquipData.isWeared())
                uiEquipSetList.UpdateDisplayAtCreature(invenEquipData.creatureInstanceID);
            else
                rightInventory.AllUpdateItems(false);
        }
        else if (invenEvent == EquipInventoryEventType.CompleteDivertDetail)
        {
            // Close Detail POP UP
            CloseDetailPopup();

            // 하위 슬롯 초기화
            OpenInventory(selectEquipInstanceID);
        }
        else if (invenEvent == EquipInventoryEventType.CompleteDivertDirection)
        {
            // 획득 팝업
            rightInventory.ShowNewEquipmentTween();
            // The divert result reuses the compose-complete path, with the resulting instanceID as
            // base item.
            OnCompleteEquipComose(instanceID);
        }
        // 전이 팝업 오픈
        else if (invenEvent == EquipInventoryEventType.OpenDivert)
        {
            UpdateNewEquip();
            CloseDetailPopup();

            InventoryEquipmentData invenEquipData = InventoryEquipmentManager.instance.GetItem(instanceID);

            if (invenEquipData == null)
            {
                Debug.LogError("Not exist inventory equipment of instanceID : " + instanceID);
                return;
            }
            
            // Detail popups are closed before the divert window opens, and the window is given the
            // item to fill.
            EquipmentDivertGUI divertPopup = GUIManager.instance.OpenAndReturnWindow(WindowType.EquipmentDivert) as EquipmentDivertGUI;
            divertPopup.DisplaySetEquipments(invenEquipData);
        }
        else if (invenEvent == EquipInventoryEventType.OpenTranscendPopup)
        {
            CloseDetailPopup();

            InventoryEquipmentData invenEquipData = InventoryEquipmentManager.instance.GetItem(instanceID);

            if (invenEquipData == null)
            {
                Debug.LogError("Not exist inventory equipment of instanceID : " + instanceID);
                return;
            }

            // The mode is set before OpenInventory so the inventory is built around the base item
            // for transcendence.
            currentEquipMenuType = EquipmentMenuType.Transcend;
            OpenInventory(instanceID);
            EquipmentTranscendPopupGUI popup = GUIManager.instance.OpenAndReturnWindow(WindowType.EquipmentTranscend) as EquipmentTranscendPopupGUI;
            popup.UpdateDisplay(invenEquipData);

            // Refreshes the hero row that wears the base item.
            uiEquipSetList.UpdateDisplayAtCreature(invenEquipData.creatureInstanceID);
        }
        else if (invenEvent == EquipInventoryEventType.CloseTranscendPopup)
        {
            // Closing transcendence returns to the resting Set mode.
            OpenEquipSetPopup();
        }
        else if (invenEvent == EquipInventoryEventType.ChoiceTranscendItem)
        {
            // A newly chosen transcend base rebuilds the inventory around it.
            currentEquipMenuType = EquipmentMenuType.Transcend;
            OpenInventory(instanceID);
        }
    }

    /// <summary>
    /// After a compose effect, it refreshes new-item markers and rebuilds the inventory for the
    /// current mode with the given base. The scroll position is kept rather than reset.
    /// </summary>
    private void OnCompleteEquipComose(long baseEquipID)
    {
        UpdateNewEquip();

        InitInventoryAsCurrentEquipMenuType(baseEquipID);

        rightInventory.ClearSelectAndImpossible();
        rightInventory.UpdateForce(false);
        rightInventory.ResetPositionAtCurrent();
    }

    /// <summary>
    /// Toggles the left info popup in non-Set modes: an open left popup is closed, otherwise the
    /// base item is shown. In Set mode the left side belongs to the hero list, so this does
    /// nothing.
    /// </summary>
    private void OnLeftDetailPopupOnlyInfo(long baseEquipID)
    {
        if (currentEquipMenuType == EquipmentMenuType.Set)
            return;

        EquipmentDetailPopup leftEquipDetailPop = GetOpendLeftDetailPopup();

        if (leftEquipDetailPop != null && leftEquipDetailPop.isOpened)
        {
            leftEquipDetailPop.CloseWindow();
        }
        else
        {
            OpenLeftDetailPopup(baseEquipID, EquipmentDetailPopupType.EquipmentCompose_Base);
        }
    }
    #endregion

    #region Windows Delegate
    /// <summary>
    /// Hero list slot click. Outside Set mode, or with no category, it just closes the left popups.
    /// A selected filled slot shows the hero's item on the left; a selected empty slot points the
    /// inventory at the slot's category; a deselect clears the inventory arrow and closes the left
    /// side.
    /// </summary>
    void OnLeftDetailPopup(long baseEquipID, bool isSelect, long creatureID, EquipCategory category)
    {
        // Popup의 선택 해제 시 프리팹 데이터가 비워지므로 체크하면 안됨.
        isConfirmSetEquipPrecondition = false;

        if (currentEquipMenuType != EquipmentMenuType.Set || category == EquipCategory.None)
        {
            uiLeftDetailPopup.CloseWindow();
            uiLeftDetailWithSetPopup.CloseWindow();
            uiLeftDetailWithPlatinumPopup.CloseWindow();

            return;
        }

        selectInvenCreatureID = creatureID;

        if (isSelect)
        {
            InventoryCreatureData creatureData = InventoryCreatureManager.instance.GetItem(selectInvenCreatureID);

            // A value accepted by Global.IsValidValue counts as a filled slot; the inventory arrow
            // is cleared first so only the hero's item is highlighted.
            if (Global.IsValidValue(baseEquipID))
            {
                ClearArrow(false);
                OpenLeftDetailPopup(baseEquipID, EquipmentDetailPopupType.EquipmentSet_Hero);
            }
            else
            {
                // For an empty slot the inventory is pointed at the category for this hero. On
                // failure both panels are cleared and NeedSetEquipment is shown.
                bool isSetSuccess = rightInventory.SetArrowAsCategory(category, creatureData.dataId);
                            
                if (isSetSuccess)
                {
                    rightInventory.UpdateForce(false);
                }
                else
                {
                    // 실패
                    ClearArrow(true);
                    AlarmManager.instance.AlarmClientMessage(ClientMessage.NeedSetEquipment);
                }
            }
        }
        else
        {
            if (rightInventory.arrowCategory != EquipCategory.None)
                ClearArrow(false);

            uiLeftDetailPopup.CloseWindow();
            uiLeftDetailWithSetPopup.CloseWindow();
            uiLeftDetailWithPlatinumPopup.CloseWindow();
        }
    }

    /// <summary>
    /// Hero list arrow event. Without an arrow, everything is cancelled. With an arrow, an empty
    /// slot (by Global.IsInvalidValue) receives the item already chosen in the inventory, and a
    /// filled slot shows the hero's current item on the left for a possible swap.
    /// </summary>
    void OnSetMenuSetEquip(long creatureID, long equipID, bool isArrow)
    {
        if (!isArrow)
        {
            uiEquipSetList.UpdateArrowForSet(EquipCategory.None, null);
            uiEquipSetList.ClearSelectDisplay();
            CloseDetailPopup();
        }
        else
        {
            selectInvenCreatureID = creatureID;

            if (Global.IsInvalidValue(equipID))
            {
                StartEquipSet(creatureID, selectEquipInstanceID);
            }
            else
            {
                OpenLeftDetailPopup(equipID, EquipmentDetailPopupType.EquipmentSet_Hero);
            }
        }
    }

    /// <summary>
    /// Moves to the hero menu with the chosen hero: FromEquipMenuToHeroMenu when there is no back
    /// target, FromEquipMenuToHeroEquip otherwise.
    /// </summary>
    void OnSelectHero(long cretureID)
    {
        selectInvenCreatureID = cretureID;

        if (backMenuType == EquipmentMenuTransferType.None)
            EventGenerator.instance.UpdateEquipmentMenuBack(EquipmentMenuTransferType.FromEquipMenuToHeroMenu);
        else
            EventGenerator.instance.UpdateEquipmentMenuBack(EquipmentMenuTransferType.FromEquipMenuToHeroEquip);
    }

    /// <summary>
    /// Shown when the hero's current item in that slot cannot be replaced.
    /// </summary>
    private void NotyDestoryEquip() //updateKey 96054
    {
        AlarmManager.instance.AlarmClientMessage(ClientMessage.EquipDontChangeBelong);
    }

    // 장비 장착의 최종 지점.. 재귀
    private void StartEquipSet(long creatureID, long equipID)
    {
        InventoryEquipmentData invenData = InventoryEquipmentManager.instance.GetItem(equipID);
        InventoryCreatureData creatureData = InventoryCreatureManager.instance.GetItem(creatureID);

        if (invenData == null || creatureData == null)
            return;

        // 등급이 되는지?
        if (creatureData.grade < invenData.data.equipGrade)
            return;
		
        // 세트일경우 조건이 맞는지 묻는다.
        if (invenData.isSetEquip())
        {
            // The set row is looked up with count 2, and its precondition type and value decide
            // whether this hero passes.
            SetItemTable setItemData = SetItemTableManager.instance.GetDataByIdAndCount(invenData.data.setgroupid, 2);
            EffectConditionType effectType = (EffectConditionType)(byte)setItemData.setPreconditionid;

            // Unless already confirmed, a failed precondition shows an OK/CANCEL box and stops. OK
            // sets the flag and calls this method again with the stored selection ids, not with
            // the arguments.
            if (isConfirmSetEquipPrecondition == false)
            {
                if (GameRule.IsPreconditionPassedForBonusEffect(creatureData, effectType, setItemData.preconValue2) == false)
                {
                    string messageText = string.Empty;

                    if (effectType == EffectConditionType.CasterCreature)
                    {
                        CreatureData srcData = CreatureDataManager.GetData(setItemData.preconValue2);
                        // For a caster-creature precondition, the required creature's name fills
                        // both format slots of the error string.
                        messageText = string.Format(StringTableManager.GetStringAtValue(setItemData.errerstringid), srcData.name, srcData.name);
                    }
                    else
                    {
                        messageText = StringTableManager.GetStringAtValue(setItemData.errerstringid);
                    }

                    MessageBoxData msg = new MessageBoxData();
                    msg.messageText = messageText;
                    msg.OnResultHandler += OnConfirmSetWithSetEquipmentNotPrecondition;
                    msg.messageBoxButtonType = MessageBoxShowType.OK_CANCEL;

                    MessageBoxManager.instance.RequestOpen(ref msg);

                    return;
                }
            }
        }

        // updateKey 96054 
        InventoryEquipmentData conflictEuip = creatureData.GetEquipment( (EquipCategory)(byte)(invenData.data.equipCategory), invenData.data.equipGrade );
        
        if( conflictEuip != null )
        {
            if( conflictEuip.isBelong() )
            {
                NotyDestoryEquip();
                return;
            }
            if(conflictEuip.isSetEquip())
            {
                NotyDestoryEquip();
                return;
            }
        }

        // 귀속일경우 해제 여부를 묻는다.
        if (invenData.isBelong())
        {
            // Equipping a bound item needs OK first; OnConfirmSetWithBelong then sends the request
            // using the stored selection ids.
            string messageText = StringTableManager.GetString(ClientMessage.ConfirmEquipSetWithBelong);

            MessageBoxData msg = new MessageBoxData();
            msg.messageText = messageText;
            msg.OnResultHandler += OnConfirmSetWithBelong;
            msg.messageBoxButtonType = MessageBoxShowType.OK_CANCEL;

            MessageBoxManager.instance.RequestOpen(ref msg);
        }
        else
        {
			// With a pending tutorial reward, the tutorial plays its own equip direction instead
			// of a network request.
			if (TutorialManager.instance.serverReward != null)
			{
				// 튜토리얼 장착인 경우
				SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
				TutorialManager.instance.DirectionSetEquipment();
			}
			else
            	NetworkManager.instance.SendSetEquipment(creatureID, equipID, false);
        }
    }

    /// <summary>
    /// Cancel returns to plain Set mode. OK marks the precondition as accepted and retries, so the
    /// bound-item and conflict checks still run.
    /// </summary>
    private void OnConfirmSetWithSetEquipmentNotPrecondition(MessageBoxResult result)
    {
        if (result.resultType != MessageBoxResultType.OK)
        {
            OpenEquipSetPopup();
            return;
        }

        isConfirmSetEquipPrecondition = true;
        StartEquipSet(selectInvenCreatureID, selectEquipInstanceID);
    }

    /// <summary>
    /// Cancel returns to plain Set mode. OK sends the equip request at once with the stored ids,
    /// without running the earlier checks again.
    /// </summary>
    private void OnConfirmSetWithBelong(MessageBoxResult result)
    {
        if (result.resultType != MessageBoxResultType.OK)
        {
            OpenEquipSetPopup();
            return;
        }

        NetworkManager.instance.SendSetEquipment(selectInvenCreatureID, selectEquipInstanceID, false);
    }

    void OnEquipmentComposeStart()
    {
        // 합성 시작시 상세 팝업을 모두 닫는다.
        CloseDetailPopup();
    }   

    /// <summary>
    /// Reacts to menu-transfer events. With None, Set mode closes the menu, clears the hero menu's
    /// back target and opens the main lobby, and any other mode drops back to Set mode. The other
    /// types close this menu and open the hero menu.
    /// </summary>
    void OnEquipmentMenuTrasnfer(EquipmentMenuTransferType type)
    {
        if (type == EquipmentMenuTransferType.None)
        {
            if (currentEquipMenuType == EquipmentMenuType.Set)
            {
                CloseWindow();

                backMenuType = EquipmentMenuTransferType.None;

				EventGenerator.instance.UpdateGUI(GUIEventType.Create, WindowType.HeroInfo);
                HeroInfoMenuGUI uiHeroMenu = GUIManager.instance.GetWindow(WindowType.HeroInfo) as HeroInfoMenuGUI;
                uiHeroMenu.SetBackMenu(HeroInfoMenuTrasnferType.None);
                GUIManager.instance.OpenWindow(WindowType.MainLobby);
            }
            else
            {
                OpenEquipSetPopup();
            }
        }
        else if (type == EquipmentMenuTransferType.FromHeroMenuToEquipMenu)
        {
            // Returns to the hero menu and reopens its equipment view.
            CloseWindow();

            HeroInfoMenuGUI uiHeroMenu = GUIManager.instance.GetWindow(WindowType.HeroInfo) as HeroInfoMenuGUI;

            uiHeroMenu.OpenWindow();
            uiHeroMenu.OnOpenEquipment(null);
        }
        else if (type == EquipmentMenuTransferType.FromEquipMenuToHeroEquip)
        {
            // Both hero-menu transfers need the selected hero and do nothing when it is unknown.
            InventoryCreatureData creatureData = InventoryCreatureManager.instance.GetItem(selectInvenCreatureID);

            if (creatureData == null)
                return;

            CloseWindow();

			EventGenerator.instance.UpdateGUI(GUIEventType.Create, WindowType.HeroInfo);
			HeroInfoMenuGUI uiHeroMenu = GUIManager.instance.GetWindow(WindowType.HeroInfo) as HeroInfoMenuGUI;

			// The hero menu is told to come back here, and backMenuType records the route for the
			// next back action.
			uiHeroMenu.SetBackMenu(HeroInfoMenuTrasnferType.HeroInfoMenuToEquipmentMenu);
            uiHeroMenu.OpenWindow();
            uiHeroMenu.OnSelectItemAtInvenData(creatureData, HeroMenuType.Equipment);

            backMenuType = EquipmentMenuTransferType.FromEquipMenuToHeroEquip;
        }
        else if (type == EquipmentMenuTransferType.FromEquipMenuToHeroMenu)
        {
            InventoryCreatureData creatureData = InventoryCreatureManager.instance.GetItem(selectInvenCreatureID);

            if (creatureData == null)
                return;

            CloseWindow();

			EventGenerator.instance.UpdateGUI(GUIEventType.Create, WindowType.HeroInfo);
			HeroInfoMenuGUI uiHeroMenu = GUIManager.instance.GetWindow(WindowType.HeroInfo) as HeroInfoMenuGUI;

			uiHeroMenu.SetBackMenu(HeroInfoMenuTrasnferType.HeroInfoMenuToEquipmentMenu);
			uiHeroMenu.OpenWindow();
            uiHeroMenu.OnSelectItemAtInvenData(creatureData, HeroMenuType.DetailStat);

            // The detail-stat route records FromLobbyToEquipMenu as this menu's back target.
            backMenuType = EquipmentMenuTransferType.FromLobbyToEquipMenu;
        }
    }
    
    /// <summary>
    /// LordInfo close button: from any sub-mode it first returns to Set mode keeping the hero list
    /// position; from Set mode it raises the stored back target and then clears it.
    /// </summary>
    void OnCloseButtonPressed()
    {
        LordInfoGUI uiLordInfo = GUIManager.instance.GetWindow(WindowType.LordInfo) as LordInfoGUI;
        uiLordInfo.InitAsMenu(MenuType.EquipmentMenu);

        if (currentEquipMenuType != EquipmentMenuType.Set)
        {
            OpenEquipSetListCurrent();
        }
        else
        {
            EventGenerator.instance.UpdateEquipmentMenuBack(backMenuType);

            backMenuType = EquipmentMenuTransferType.None;
        }
    }

    
    /// <summary>
    /// Closes the three compose windows and this menu, opens the lobby, and when the menu was
    /// reached from the hero menu clears that menu's back target so it does not reopen.
    /// </summary>
    public void OnHomeButtonPressed()
    {
        GUIManager.instance.CloseWindow(WindowType.EquipmentGradeUp);
        GUIManager.instance.CloseWindow(WindowType.EquipmentSmelt);
        GUIManager.instance.CloseWindow(WindowType.EquipmentOptionChange);

        CloseWindow();
        GUIManager.instance.OpenWindow(WindowType.MainLobby);

        if (backMenuType == EquipmentMenuTransferType.FromHeroMenuToEquipMenu)
        {
            HeroInfoMenuGUI uiHeroMenu = GUIManager.instance.GetWindow(WindowType.HeroInfo) as HeroInfoMenuGUI;

            if (uiHeroMenu != null)
                uiHeroMenu.SetBackMenu(HeroInfoMenuTrasnferType.None);
        }

        backMenuType = EquipmentMenuTransferType.None;
    }

    /// <summary>
    /// Closes both detail sides but, unlike CloseDetailPopup, keeps the selected hero and item ids.
    /// </summary>
    public void ClosePopupWindow()
    {
        CloseRightPopups();
        CloseLeftPopups();
    }

    /// <summary>
    /// Plays the button sound and shows the equipment-menu tip text from the string table.
    /// </summary>
    void OnTipButtonPressed(GameObject go)
    {
        SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);

        //장비 메뉴 설명 출력.
        string message = StringTableManager.GetString(TipMessage.EquipmentMenu);

        AlarmManager.instance.AlarmTipMessage(message);
    }
    #endregion

    #region tutorial
    /// <summary>
    /// Starts at most one pending equipment tutorial, checked in the order Equipment, EquipDivert,
    /// then EquipTranscend (only when transcend is enabled). For Equipment it returns only if the
    /// request is accepted; otherwise it goes on to the divert check.
    /// </summary>
    void ExecuteEquipmentTutorial()
    {
        if (!TutorialManager.instance.IsGetTutorialClear(TutorialNumbering.Equipment)
            && TutorialManager.instance.SendServerRequestTutorial(TutorialFileList.Setequipgear))
            return;

        if (!TutorialManager.instance.IsGetTutorialClear(TutorialNumbering.EquipDivert))
        {
            TutorialManager.instance.SendServerRequestTutorial(TutorialFileList.EquipDivert);
            
            return;
        }

        if (IXMERO.Util.Settings.EnableTranscend() && !TutorialManager.instance.IsGetTutorialClear(TutorialNumbering.EquipTranscend))
        {
            TutorialManager.instance.SendServerRequestTutorial(TutorialFileList.EquipTranscend);

            return;
        }
    }

    /// <summary>
    /// Maps a tutorial phase to the button it should highlight. Popup variants are chosen by which
    /// one is open, and nothing is registered when the object is null or inactive.
    /// </summary>
    public void OnRegisterEventButton(TutorialEventButton evnetbtn, Transform tutorialPanelTrans, TutorialUIBtnPhase uiType, int dataID)
    {
        GameObject tutorialButton = null;

        switch (uiType)
        {
            case TutorialUIBtnPhase.EquipSelectRightFirstItem:
                tutorialButton = rightInventory.equipItemObj;
                break;
            case TutorialUIBtnPhase.EquipRightSetGearButton:
                // Uses the plain right popup when it is open, and the set popup's button
                // otherwise.
                tutorialButton = uiRightDetailPopup.isOpened ? uiRightDetailPopup.uiEquipSetButtonObj : uiRightDetailWithSetPopup.uiEquipSetButtonObj;
                break;
            case TutorialUIBtnPhase.EquipLeftForceButton:
                tutorialButton = uiLeftDetailPopup.isOpened ? uiLeftDetailPopup.uiEquipEnchantUPButtonObj : uiLeftDetailWithSetPopup.uiEquipEnchantUPButtonObj;
                break;
            case TutorialUIBtnPhase.EquipFirstItemInCharacterInven:
                tutorialButton = uiEquipSetList.GetFirstItemInCharacterInvenObj;
                break;
            case TutorialUIBtnPhase.EquipReFirstItemInCharacterInven:
                if (uiEquipSetList.IsEquipWeapone)
                {
                    tutorialButton = uiEquipSetList.GetFirstItemInCharacterInvenObj;
                }
                break;
            case TutorialUIBtnPhase.EquipRealForceButton:
                // Reading uiGradeUPPopup here creates the grade-up window if it does not exist
                // yet; the disassembly cases below do the same for their window.
                tutorialButton = uiGradeUPPopup.uiGradeUPButtonObj;
                break;
            case TutorialUIBtnPhase.LobbyButtonInEquipMenu:
                LordInfoGUI uiLordInfo = GUIManager.instance.GetWindow(WindowType.LordInfo) as LordInfoGUI;
                tutorialButton = uiLordInfo.uiHomeButton.gameObject ;
                break;
            case TutorialUIBtnPhase.EquipRightDivertButton:
                tutorialButton = uiRightDetailWithSetPopup.isOpened ? uiRightDetailWithSetPopup.divertGo : null;
                break;
            case TutorialUIBtnPhase.EquipmentExtractButton:
                tutorialButton = uiDisAssemblyPopup.isOpened ? uiDisAssemblyPopup.disassembleButtonGo : null;
                break;
            case TutorialUIBtnPhase.EquipmentExtractPopupButton:
                tutorialButton = uiDisAssemblyPopup.popUpOkGo;
                break;
            case TutorialUIBtnPhase.EquipRightTranscendButton:
                tutorialButton = uiRightDetailWithSetPopup.isOpened ? uiRightDetailWithSetPopup.transcendGo : null;
                break;
        }

        if (tutorialButton != null && tutorialButton.activeSelf)
            evnetbtn.SetEventGameObject(tutorialButton, tutorialButton.transform.parent, -1, true, true);
    }
    #endregion

    #region PopupWindow에 접근해서 로비로 이벤트를 보낸다.

    /// <summary>
    /// Called from popup windows; behaves exactly like pressing the home button.
    /// </summary>
    public void CloseEquipMenu()
    {
        // 강제 Back 이벤트 발생
        OnHomeButtonPressed();
    }

    /// <summary>
    /// Only stores the grade; tabs, materials and lists are not refreshed until another path
    /// redraws them.
    /// </summary>
    public void SetUpdateCurrentShowGrade(int grade)
    {
        currentShowGrade = grade;
    }
    #endregion
}
