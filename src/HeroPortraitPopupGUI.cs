/*
 * Window that shows a hero or the lord portrait. When the portrait is touched, it plays a
 * five-second speech line with a matching face. Awake and OnDestroy pair up subscriptions to the
 * portrait and two buttons, and OpenWindow and CloseWindow pair a popup action with
 * InputController. A DisplayMember overload or DisplayLord sets isLordInfo. That flag decides
 * which comment set the speech draws from and whether the info button opens the lord menu or hero
 * info.
 */
using System.Collections;
using UnityEngine;

public class HeroPortraitPopupGUI : WindowGUI {

    [SerializeField]
	AttackMemberInfoInLobby uiCurrentMemeber;
    [SerializeField]
	GameObject uiSpeechGroup;
    [SerializeField]
	UILabel uiSpeech;

    [SerializeField]
    UIButton uiBackButton;
    [SerializeField]
    public UIButton uiMemberInfoButton;
    
		
    
	/// <summary>
	/// True after DisplayLord and false after any DisplayMember; selects the lord path in speech
	/// and in the info button.
	/// </summary>
	private bool isLordInfo;
		
	void Awake () {
		if (uiCurrentMemeber != null) {
			uiCurrentMemeber.OnSelectPortraitEvent += OnTouchedLeader;
		}
		if (uiBackButton != null) {
			UIEventListener.Get(uiBackButton.gameObject).onClick += OnBackButtonPressed;
		}
		if (uiMemberInfoButton != null) {
			UIEventListener.Get(uiMemberInfoButton.gameObject).onClick += OnMemeberInfoButtonPressed;
		}
		// Speech starts hidden; OnTouchedLeader starts speech only while this group is inactive.
		uiSpeechGroup.SetActive(false);
	}

	/// <summary>
	/// Runs on every disable, not only on destroy, so the portrait is cleared between openings.
	/// </summary>
	void OnDisable() {
		if (uiCurrentMemeber != null) 
			uiCurrentMemeber.ClearIllust();
	}

	/// <summary>
	/// Removes the same handlers Awake added, under the same null checks, so no delegates stay on
	/// the shared listeners after destruction.
	/// </summary>
	void OnDestroy() {
		if (uiCurrentMemeber != null) {
			uiCurrentMemeber.OnSelectPortraitEvent -= OnTouchedLeader;
		}
        if (uiBackButton != null)
        {
            UIEventListener.Get(uiBackButton.gameObject).onClick -= OnBackButtonPressed;
		}
		if (uiMemberInfoButton != null) {
			UIEventListener.Get(uiMemberInfoButton.gameObject).onClick -= OnMemeberInfoButtonPressed;
		}
    }

	public void DisplayMember(long memberId, bool isMainLobby = false) {
		InventoryCreatureData invenCreatureData = InventoryCreatureManager.instance.GetItem(memberId);
		uiCurrentMemeber.UpdateDisplay(invenCreatureData);
		DisplayMember(invenCreatureData, isMainLobby);
	}

	public void DisplayMember(CreatureData creatureData, bool isMainLobby = false) {
		// Looks up an owned creature of the same kind. When none is owned, the portrait uses the
		// bare CreatureData and the last overload receives null, which it does not read.
		InventoryCreatureData invenCreatureData = InventoryCreatureManager.instance.GetItemAsSameCreature(creatureData.creatureId);
		if (invenCreatureData == null) {
			uiCurrentMemeber.UpdateDisplay(creatureData);
		} else {
			uiCurrentMemeber.UpdateDisplay(invenCreatureData);
		}
		DisplayMember(invenCreatureData, isMainLobby);
	}
	
	private void Close(GameObject go = null) {
		GUIManager.instance.CloseWindow(WindowType.HeroPortraitPopupGUI);	
	}
	
	public override bool OpenWindow()
    {
		// Registers Close as the popup action; CloseWindow removes the same delegate before
		// closing.
		InputController.instance.PushPopup(Close, false);

        return base.OpenWindow();
    }
	
	public override bool CloseWindow() {
		InputController.instance.RemoveAtPopupAction(Close);
		return base.CloseWindow();
	}
	/// <summary>
	/// Clears lord mode and shows the hero-menu button only when isMainLobby is true; the button
	/// text comes from the string table.
	/// </summary>
	public void DisplayMember(InventoryCreatureData invenCreatureData, bool isMainLobby = false) {

		isLordInfo = false;

		if (isMainLobby) {
			uiMemberInfoButton.gameObject.SetActive(true);
			uiMemberInfoButton.titleText = StringTableManager.GetString(MenuType.HeroMenu);
		} else {
			uiMemberInfoButton.gameObject.SetActive(false);
		}
    }

    public void DisplayLord() {
		
		uiCurrentMemeber.UpdateDisplayLord();
		uiMemberInfoButton.gameObject.SetActive(false);
		isLordInfo = true;        
    }


	void OnTouchedLeader(PortraitIconBase leader) {
		// Touches on portraits whose isAdded is false are ignored, unless the lord is displayed.
		if (leader.isAdded == false && !isLordInfo) {
			return;
		}
		// A touch while speech is visible does not start another speech coroutine.
		if (uiSpeechGroup.gameObject.activeSelf == false) {
			StartCoroutine(OnCompleteSpeech());
    }
	}

	private IEnumerator OnCompleteSpeech(){
		UpdateDisplayAtSpeech();
		uiSpeechGroup.SetActive(true);
		// The line stays visible for five seconds, then the group hides and the face returns to
		// Normal.
		yield return new WaitForSeconds(5f);
		uiSpeechGroup.SetActive(false);
		uiCurrentMemeber.ShowFace(CreatureFaceType.Normal);
	}

    private void OnBackButtonPressed(GameObject go)
    {
        // Hides the speech and resets the face before closing, the same end state the speech
        // coroutine reaches.
        uiSpeechGroup.SetActive(false);
		uiCurrentMemeber.ShowFace(CreatureFaceType.Normal);
        StopCoroutine(OnCompleteSpeech());
		Close();
		
    }

	private void OnMemeberInfoButtonPressed(GameObject go) {

		// 열려있는 공용 확인창 이벤트 제거
		InputController.instance.RemoveAtPopupAction(OnBackButtonPressed);

		// In lord mode the lord menu opens only when the dungeon-clear lock allows it. Otherwise a
		// cancel sound and the lock message play, and the method returns without closing this
		// popup.
		if(isLordInfo) {
			if (GameRule.CanOpenMenuByDungeonClear(MenuLockType.LordMenu))
            {
                SoundManager.PlaySFX(UISoundType.Button_MainMenu, this.gameObject, SoundDirectoryType.UIEffect);
                GUIManager.instance.CloseWindow(WindowType.MainLobby);

                EventGenerator.instance.UpdateGUI(GUIEventType.Create, WindowType.LordMenu);
                GUIManager.instance.OpenWindow(WindowType.LordMenu);
            }
            else 
			{
				SoundManager.PlayTouchSound (UITouchSoundType.ButtonCancel);
                AlarmManager.instance.AlarmClientMessage(StringTableManager.GetString(MenuLockType.LordMenu), null, false);
                return;
            }
		} else {
			// With no owned creature there is nothing for hero info to show, so the popup stays
			// open.
			if (uiCurrentMemeber.curItem == null) {
				return;
			}
			SoundManager.PlaySFX(UISoundType.Button_MainMenu, this.gameObject, SoundDirectoryType.UIEffect);
			GUIManager.instance.CloseWindow(WindowType.MainLobby);	
			EventGenerator.instance.UpdateGUI(GUIEventType.Create, WindowType.HeroInfo);
						
			// The hero info window is created by event before GetWindow, and its back target is
			// set to the lobby before it opens and selects the creature.
			HeroInfoMenuGUI menu = GUIManager.instance.GetWindow(WindowType.HeroInfo) as HeroInfoMenuGUI;
			menu.SetBackMenu(HeroInfoMenuTrasnferType.HeroInfoMenuToLobby);
			menu.OpenWindow();
			menu.OnSelectItemAtInvenData(uiCurrentMemeber.curItem, HeroMenuType.DetailStat);
		}
		
		// Both successful branches end by closing this popup.
		Close();
	}


	void UpdateDisplayAtSpeech() {
		// Lord mode looks up comments with the fixed id 999. For a hero, the numbering is
		// formatted as hexadecimal text and converted through DataFunc.ConvertHexU32.
		int creatureNumbering = -1;
		if (isLordInfo) {
			creatureNumbering = 999;
		} else {
			InventoryCreatureData invenCreatureData = uiCurrentMemeber.curItem;
			if (invenCreatureData == null) {
			uiSpeech.text = StringTableManager.GetString(UIText.BookNoneContent);
			return;
			}
			GameRule.CreatureNumberingInfo info = GameRule.GetCreatureNumbering(invenCreatureData.dataId);
			creatureNumbering = DataFunc.ConvertHexU32(info.numbering.ToString("X"));
		}
		
		var list = CommentManager.GetDataListAdId(creatureNumbering, 1);
		// Picks a random entry index between 0 and list.Count - 1 using UtilFunc.RandomRange.
		int index = UtilFunc.RandomRange(0, list.Count - 1);
		
		// Face stays 0 when reading the entry's face throws, and the cast then shows face value 0.
		int creatureFace = 0;
		try {
			creatureFace = list[index].creatureFace;
		}
		catch (System.Exception) {
			
		}
		uiCurrentMemeber.ShowFace((CreatureFaceType)creatureFace);

		// An empty comment shows the placeholder text instead.
		if (string.IsNullOrEmpty(list[index].creatureComment)) {
			uiSpeech.text = StringTableManager.GetString(UIText.BookNoneContent);
		} else {
			uiSpeech.text = list[index].creatureComment;
		}
	}
}
