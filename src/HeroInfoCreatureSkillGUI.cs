/*
 * Drives the skill panel of a creature info window: four skill icons, details of the selected
 * skill, attack and cast range tiles, a gene count and a skill level-up button. Either
 * UpdateDisplay overload builds the icons once, fills them from creature data, marks which slots
 * can be cast, and then selects the first icon. Every selection, whether from UpdateDisplay, an
 * icon click or an inventory event, goes through UpdateSkillInfoAtSelect. That method remembers
 * the skill and refreshes the labels, tiles and button state. A null invenCreatureData means the
 * creature is not owned, and most methods branch on it to hide the level-up path and read static
 * skill data.
 */
using UnityEngine;

public class HeroInfoCreatureSkillGUI : WindowGUI
{
	[SerializeField]
	UILabel uiSkillLevel;

	[SerializeField]
	UILabel uiSkillName;

	[SerializeField]
	UILabel uiSkillDesc;

	[SerializeField]
	UILabel uiSkillType;
	
	[SerializeField]
	UILabel uiSkillNeedResources;

	[SerializeField]
	GameObject uiSkillIconParent;

	[SerializeField]
	SkillRangeUsedTileIconGUI uiSkillRangeGUI;

	// 스킬 설명 (카운트 부분 목업)
	[SerializeField]
	UILabel[] uiSkillNeedGeneCount = new UILabel[ 2 ];

	// 스킬의 시전자
	[SerializeField]
	UILabel uiCasterName;


	// 스킬 그레이드
	[SerializeField]
	UISprite[] uiGrades;

	[SerializeField]
	UILabel geneHaveCount;

	/// <summary>
	/// Backing field for geneHaveCountParent, filled on first access, so geneHaveCount must be
	/// assigned in the inspector before the property is read.
	/// </summary>
	GameObject _geneHaveCountParent;
	GameObject geneHaveCountParent
	{
		get
		{
			if (_geneHaveCountParent == null)
			{
				_geneHaveCountParent = geneHaveCount.transform.parent.gameObject;
			}

			return _geneHaveCountParent;
		}
	}

	// LeveUp 버튼
	[SerializeField]
	SpriteOnOff skillLevelUp;
	
	[SerializeField]
	public UIButton uiTipButton;

	[SerializeField]
	UILabel uiSkillNeedResourcesTitle;

	[SerializeField]
	UIButton uiSkillMenuButton;

	[SerializeField]
	UILabel uiTileRangeTitle;

	[SerializeField]
	UILabel uiTileTargetRangeTitle;

	[SerializeField]
	UILabel uiTileTargetTitle;

	[SerializeField]
	UILabel uiTileInfoTitle;

	// LeveUp 버튼 위치
	[SerializeField]
	Vector2 gapPosition = new Vector2( 140, 0 ) ;

	/// <summary>
	/// Null when the window shows a creature that is not in the inventory;
	/// UpdateDisplay(CreatureData) clears it and many branches below test it.
	/// </summary>
	InventoryCreatureData invenCreatureData;
	CreatureData creatureData;

	CreatureSkillIcon[] uiSkillIcons;
	/// <summary>
	/// Set only by UpdateSkillInfoAtSelect; OnInventoryCreature reads its skillId to find the slot
	/// and level again after a level-up.
	/// </summary>
	SkillData currentOriginalSkillData; // 원본
	/// <summary>
	/// Assigned in ProcessUpdateSkillInfoAtSelect from the same argument, and sent with the
	/// original to the level-up window.
	/// </summary>
	SkillData currentLinkedSkillData; // 원본을 이용하여 stringTabel에서 찾은 데이터

	/// <summary>
	/// The inventory event is subscribed here and removed in OnDestroy, not in OnEnable/OnDisable,
	/// so SkillLevel events still reach a disabled window.
	/// </summary>
	protected override void Awake()
	{
		uiSkillMenuButton.titleText = StringTableManager.GetString( UIText.CommonSkill );
		uiTileRangeTitle.text = StringTableManager.GetString( UIText.CommonAttackRange );

		uiTileTargetRangeTitle.text = StringTableManager.GetString( UIText.CommonCastRange );
		uiTileTargetTitle.text = StringTableManager.GetString( UIText.CommonTarget );

		uiTileInfoTitle.text = StringTableManager.GetString( UIText.CommonTileInfo );

		this.skillLevelUp.SetOnLabel( StringTableManager.GetString( ClientMessage.SkillLevelUp ) );
		this.skillLevelUp.SetOffLabel( StringTableManager.GetString( ClientMessage.SkillLevelUp ) );
		this.skillLevelUp.SetNoneLabel( StringTableManager.GetString( ClientMessage.SkillLevelMaxLevel ) );

		EventGenerator.instance.OnInventoryCreature += OnInventoryCreature;
	}

	protected override void OnEnable()
	{
		// Handlers are added on each enable and removed in OnDisable, so they do not stack when
		// the window is shown repeatedly.
		UIEventListener.Get( skillLevelUp.gameObject ).onClick += OnClickskillLevelUp;
		UIEventListener.Get( uiTipButton.gameObject ).onClick += OnTipButtonPressed;
	}

	protected override void OnDisable()
	{
		// The checks skip removal when a referenced component is gone; Unity's == null is also
		// true for destroyed objects.
		if (this.skillLevelUp != null)
		{
			UIEventListener.Get( skillLevelUp.gameObject ).onClick -= OnClickskillLevelUp;
		}

		if (this.uiTipButton != null)
		{
			UIEventListener.Get( uiTipButton.gameObject ).onClick -= OnTipButtonPressed;
		}
	}

	protected override void Start()
	{
	}

	protected override void OnDestroy()
	{
		// Destroys the icons made by CreateSkillIcons and clears the array, so a later
		// CreateSkillIcons would build a new set.
		if (this.uiSkillIcons != null)
		{
			for (int i = 0; i < uiSkillIcons.Length; ++i)
			{
				if (this.uiSkillIcons[i] != null)
				{
					Destroy( this.uiSkillIcons[i].gameObject );
				}
			}
		}
		this.uiSkillIcons = null;

		EventGenerator.instance.OnInventoryCreature -= OnInventoryCreature;
	}

	public void UpdateDisplay( InventoryCreatureData data )
	{
		// Icons must exist before anything indexes uiSkillIcons, and invenCreatureData must be set
		// before UpdateDisplayAtCreatureData, which branches on it.
		this.CreateSkillIcons();

		this.invenCreatureData	= data;
		this.creatureData		= this.invenCreatureData.data;

		// The icons and caster name come from the record GameRule.GetCreatureID gives for step 5
		// of this creature's ID, not from the passed instance's own data.
		CreatureData creatureFifthStepData = CreatureDataManager.GetData( GameRule.GetCreatureID( this.creatureData.creatureId, 5 ) );

		this.UpdateDisplayAtCreatureData( creatureFifthStepData );
		this.UpdateDisplayAtSkill();
		
		SkillData firstSkillData = this.uiSkillIcons[0].curSkillData;
		byte skillLevel = GameRule.instance.GetSkillLevel( firstSkillData, this.invenCreatureData );
		// Opens with slot 0 selected, at the level that the owned instance has for that skill.
		this.UpdateSkillInfoAtSelect( firstSkillData, 0, skillLevel );
	}

	public void UpdateDisplay( CreatureData data )
	{
		this.CreateSkillIcons();
		
		// Clearing the instance marks the creature as unowned, so levels are computed with null
		// and the level-up button stays hidden.
		this.invenCreatureData = null;
		this.creatureData = data;

		//fifth creature
		CreatureData creatureFifthStepData = CreatureDataManager.GetData( GameRule.GetCreatureID( this.creatureData.creatureId, 5 ) );

		this.UpdateDisplayAtCreatureData( creatureFifthStepData );
		this.UpdateDisplayAtSkill();
		
		SkillData firstSkillData = this.uiSkillIcons[0].curSkillData;
		byte skillLevel = GameRule.instance.GetSkillLevel( firstSkillData, null );
		this.UpdateSkillInfoAtSelect( firstSkillData, 0, skillLevel );
	}

	// 유전자 정보를 갱신한다.
	void UpdateGeneCount( bool isSkillLock )
	{
		// 방문 모드라면 버튼을 안보이게 한다.
		if (GUIManager.instance.visitMode != VisitMode.None)
		{
			// The gene count and level-up button are hidden in visit mode and for unowned
			// creatures; otherwise both are shown and filled below.
			this.geneHaveCountParent.SetActive( false );
			this.skillLevelUp.gameObject.SetActive( false );
		}
		// 보유 크리쳐가 아닐시 버튼을 보이지 않게 한다.
		else if (this.invenCreatureData == null)
		{
			this.geneHaveCountParent.SetActive( false );
			this.skillLevelUp.gameObject.SetActive( false );
		}
		else
		{
			this.geneHaveCountParent.SetActive( true );
			this.skillLevelUp.gameObject.SetActive( true );

			// 리스트에서는 Grade를 변경해도 크리쳐 ID는 유지 된다.
			int creatureID = GameRule.GetCreatureID( this.creatureData.creatureId, 1 );

			// Gene data is looked up by the step-1 ID, so every step of one creature shares one
			// count; with no data the count reads "0" and the button is Off.
			GeneData data = GeneDataManager.instance.GetGeneData( creatureID );
			if (data == null)
			{
				this.geneHaveCount.text = "0";
				this.skillLevelUp.state = ButtonState.Off;
			}
			else
			{
				this.geneHaveCount.text = data.haveCount.ToString();

				// 스킬불가이면 OFF 버튼이다.
				if( isSkillLock == true )
				{
					this.skillLevelUp.state = ButtonState.Off;
				}
				else
				{
					this.skillLevelUp.state = ButtonState.On;
				}
			}
		}
	}

	/// <summary>
	/// The parameter shadows the creatureData field; for an owned creature the four slots are read
	/// from the instance through SkillDataOverlappedManager, otherwise from the passed data.
	/// </summary>
	void UpdateDisplayAtCreatureData( CreatureData creatureData )
	{
		SkillData skillData = null;
		int skillLevel = -1;
		for (int i = 0; i < 4; ++i)
		{
			if (this.invenCreatureData != null)
			{
				skillData = SkillDataOverlappedManager.GetDataAtIndexInCreatureData( this.invenCreatureData, i );
			}
			else
			{
				skillData = SkillDataManager.GetDataAtIndexInCreatureData( creatureData, i );
			}

			this.uiSkillIcons[i].UpdateDisplay( skillData, i );

			// Level comes from the instance, or is computed with null for an unowned creature, and
			// is pushed into the icon with its table maximum.
			skillLevel = GameRule.instance.GetSkillLevel( skillData, this.invenCreatureData );
			this.UpdateSkillIconAtLevel( this.uiSkillIcons[i], skillData, skillLevel );

		}

		this.uiCasterName.text = creatureData.name;
	}

	void UpdateDisplayAtSkill()
	{
		// For an owned creature each slot is marked impossible when its job level cannot cast it,
		// and is activated; for an unowned creature every slot shows as possible.
		if (this.invenCreatureData != null)
		{
			for (int i = 0; i < 4; ++i)
			{
				if( GameRule.IsCastableSkillAtJobLevel( this.invenCreatureData, i ) == true )
				{
					this.uiSkillIcons[i].UpdateDisplayAtImpossible( false );
				}
				else
				{
					this.uiSkillIcons[i].UpdateDisplayAtImpossible( true );
				}

				uiSkillIcons[i].gameObject.SetActive( true );
			}
		}
		else
		{
			for (int i = 0; i < 4; ++i)
			{
				this.uiSkillIcons[i].UpdateDisplayAtImpossible( false );
			}
		}
	}

	void UpdateSkillIconAtLevel( CreatureSkillIcon icon, SkillData skillData, int level )
	{
		// The skill must have a level table, since maxLevel and IsEnableSkillLevelUp both read it.
		SkillLevelTable levelTable = SkillLevelTableManager.GetData( skillData.skillId );

		icon.UpdateLevel( level, levelTable.maxLevel );

		// Unowned creatures only show the level, and their icons get no level-up marker.
		if (this.invenCreatureData == null)
		{
			return;
		}

		bool isSkill;
		bool enableLevelUp = GameRule.instance.IsEnableSkillLevelUp( this.invenCreatureData, skillData, levelTable, 
																	level, false, out isSkill, false );
		icon.UpdatePossibleLevelUP( enableLevelUp );
	}

	//Skill Icon Creat
	void CreateSkillIcons()
	{
		// Icons are built once per window and reused by later UpdateDisplay calls.
		if( uiSkillIcons != null )
		{
			return;
		}

		uiSkillIcons = new CreatureSkillIcon[4];

		// The WidgetGUIPrefabs window must already exist, because its prefab is the template for
		// each icon.
		WidgetGUIPrefabs widgetPrefabsGUI = GUIManager.instance.GetWindow( WindowType.WidgetGUIPrefabs ) as WidgetGUIPrefabs;
		for (int i = 0; i < uiSkillIcons.Length; ++i)
		{
			uiSkillIcons[i] = Instantiate( widgetPrefabsGUI.creatureSkillIconPrefab ) as CreatureSkillIcon;
			UtilFunc.SetTransform( uiSkillIcons[i].gameObject,
									uiSkillIconParent.transform,
									widgetPrefabsGUI.creatureSkillIconPrefab.transform );

			// With the default gap of (140, 0), the four icons land at x = 0, 140, 280 and 420,
			// all at y = 0.
			Vector3 v = Vector3.zero;
			// Each icon sits gapPosition.x to the right of and gapPosition.y lower than the one
			// before.
			v.x = this.gapPosition.x * i;
			v.y = -this.gapPosition.y * i;

			uiSkillIcons[i].transform.localPosition = v;

			// Every icon reports its clicks to OnSkillIconClick, which works out which slot was
			// clicked from the skill id.
			uiSkillIcons[i].OnSkillIConClickEvent += OnSkillIconClick;
		}
	}

	// 선택된 스킬의 정보를 설정한다.
	void UpdateSkillInfoAtSelect( SkillData skillData, int skillIndex, byte level )
	{
		// Only this path records the original skill, so direct calls to
		// ProcessUpdateSkillInfoAtSelect would leave it stale.
		currentOriginalSkillData = skillData;
		ProcessUpdateSkillInfoAtSelect( skillData, skillIndex, level );
	}

	// 선택된 스킬의 정보를 설정한다.
	void ProcessUpdateSkillInfoAtSelect( SkillData skillData, int skillIndex, byte level )
	{
		// 레메 LV.15 등으로 표기 하므로 플러스 되어 표기 되어야 한다.
		this.uiSkillLevel.text = string.Format( StringTableManager.GetString( UIText.LvPlusValue ), level );
		this.uiSkillName.text = skillData.skillName;

		this.currentLinkedSkillData = skillData;

		string str = string.Empty;
		// Owned creatures pass their instanceId to the description builder; unowned ones pass -1.
		if (this.invenCreatureData != null)
		{
			str = SkillStringManager.SkillString(skillData, this.invenCreatureData.instanceId, level );
		}
		else
		{
			str = SkillStringManager.SkillString( skillData, -1, level );
		}
		
		this.uiSkillDesc.text = str;

		// Grade sprites are hidden and the resource label is returned to its origin, because
		// ShowSkillImpossible may have shown sprites and shifted it for an earlier selection.
		foreach (UISprite grade in this.uiGrades)
		{
			grade.gameObject.SetActive( false );
		}

		uiSkillNeedResources.transform.localPosition = Vector3.zero;

		this.uiSkillType.text = StringTableManager.GetStringBySkillIndex( skillIndex );

		// Clears the highlight on all four slots, then highlights only the chosen one.
		for (int i = 0; i < 4; ++i)
		{
			this.uiSkillIcons[i].UpdateDisplayAtSelect( false );
		}

		this.uiSkillIcons[skillIndex].UpdateDisplayAtSelect( true );

		// Tiles are built first, then the attack range and the cast (effect) range are drawn from
		// the skill's range types and sizes.
		this.uiSkillRangeGUI.CreateSkilRangeTiles();
		this.uiSkillRangeGUI.ShowSkillTargetTile( SkillTargetKindType.Attack, (RangeType)skillData.skillRangeType, skillData.range );
		this.uiSkillRangeGUI.ShowSkillTargetTile( SkillTargetKindType.Cast, (RangeType)skillData.skillEffectRangeType, skillData.skillEffectRange );
		
		// 스킬의 유전자 갯수를 표시한다.
		SkillLevelTable skillLevelTable = SkillLevelTableManager.GetData( skillData.skillId );
		// The gene count needed at the current level is written into every label in
		// uiSkillNeedGeneCount.
		int count = SkillLevelTableManager.instance.GetNeedGeneCount( skillLevelTable, level );
		for (int i = 0; i < uiSkillNeedGeneCount.Length; ++i)
		{
			this.uiSkillNeedGeneCount[i].text = string.Format( StringTableManager.GetString( UIText.StatInteger ), count);
		}

		// 레벨에 따른 소모 재료를 보여준다.
		bool isSkillLock		= false;
		// A skill is locked when the creature is unowned or its job level cannot cast this slot;
		// locked skills show the unlock conditions instead of resource costs.
		if (this.invenCreatureData == null || 
			GameRule.IsCastableSkillAtJobLevel( this.invenCreatureData, skillIndex ) == false)
		{
			ShowSkillImpossible(skillIndex);
			isSkillLock		= true;
		}
		else
		{
			string need = GameRule.instance.GetSkillNeedResource( skillData, skillLevelTable, level );
			// An empty or null resource string is shown as the localized "nothing" text.
			this.uiSkillNeedResources.text = string.IsNullOrEmpty( need ) ? StringTableManager.GetString( UIText.CommonNothing ) : need;
			this.uiSkillNeedResourcesTitle.text = StringTableManager.GetString( UIText.NeedResource );
		}

		// Runs last so the level-up button reflects the lock worked out above.
		UpdateGeneCount( isSkillLock );
	}

	#region Event Callback

	void OnSkillIconClick( CreatureSkillIcon skillIcon )
	{
		SoundManager.PlayTouchSound( UITouchSoundType.ButtonOK );

		SkillData skillData = skillIcon.curSkillData;

		int skillIndex = -1;
		// The first slot whose skillId matches is taken; with no match skillIndex stays -1, and
		// the handler returns when Global.IsInvalidValue reports it.
		for (int i = 0; i < 4; ++i)
		{
			if (uiSkillIcons[i].curSkillData.skillId == skillIcon.curSkillData.skillId)
			{
				skillIndex = i;
				break;
			}
		}

		if (Global.IsInvalidValue(skillIndex) == true)
		{
			return;
		}

		//just Level
		byte just_level = GameRule.instance.GetSkillLevel( skillData, this.invenCreatureData );

		if (this.invenCreatureData == null)
		{
			this.UpdateSkillInfoAtSelect( skillData, skillIndex, just_level );
		}
		else
		{
			this.UpdateSkillInfoAtSelect(skillData, skillIndex, just_level);
		}
	}

	void OnClickskillLevelUp( GameObject go )
	{
		// Off and None states both play the cancel sound and open nothing.
		if (this.skillLevelUp.state != ButtonState.On)
		{
			SoundManager.PlayTouchSound( UITouchSoundType.ButtonCancel );
			return;
		}

		SoundManager.PlayTouchSound( UITouchSoundType.ButtonOK );

		// The window is created through UpdateGUI before GetWindow fetches it, so SetSkill runs on
		// an existing instance before it is opened.
		EventGenerator.instance.UpdateGUI( GUIEventType.Create, WindowType.HeroInfoSkillLevelUp );
		HeroSkillLevelUpGUI sysetmWindow = (GUIManager.instance.GetWindow(WindowType.HeroInfoSkillLevelUp)) as HeroSkillLevelUpGUI;

		// 원본을 보낸다.
		sysetmWindow.SetSkill( this.invenCreatureData, currentOriginalSkillData, currentLinkedSkillData );
		GUIManager.instance.OpenWindow( WindowType.HeroInfoSkillLevelUp );
	}

	void OnTipButtonPressed( GameObject go )
	{
		string msg = StringTableManager.GetString( TipMessage.SkillLevelUp );

		AlarmManager.instance.AlarmTipMessage( msg );
	}

	// 해당 스킬 사용의 이유를 띄웁니다.
	void ShowSkillImpossible( int skillIndex )
	{
		// An unowned creature is told to obtain it first; otherwise the required grade and level
		// come from the learn table entry for this slot.
		this.uiSkillNeedResourcesTitle.text = StringTableManager.GetString( UIText.CommonNeedCondition );
		
		if (this.invenCreatureData == null)
		{
			this.uiSkillNeedResources.text = StringTableManager.GetString( UIText.SkillCastableNeedGetCreature );
		}
		else
		{
			LearnSkillTable data = LearnSkillTableManager.instance.GetLearnSkillbySkillIndex( skillIndex );
			for (int i = 0; i < this.uiGrades.Length; ++i)
			{
				// Shows grade sprites 0 to grade-1. If uiGrades[1] sits at x = 30 and the grade is
				// 3, the label moves to 30 * 3 + 10 = 100 to the right of them.
				if (i < data.grade)
				{
					this.uiGrades[i].gameObject.SetActive( true );
				}
				else
				{
					this.uiGrades[i].gameObject.SetActive( false );
				}
			}

			Vector3 pos = this.uiSkillNeedResources.transform.localPosition;
			pos.x = this.uiGrades[1].transform.localPosition.x * data.grade + 10f;
			this.uiSkillNeedResources.transform.localPosition = pos;
			
			this.uiSkillNeedResources.text = string.Format( StringTableManager.GetString( UIText.SkillCastableNeedLevel ), data.level );
		}
	}

	// 크리쳐 인벤토리 갱신
	void OnInventoryCreature( CreatureInventoryEventType eventType, long creatureInstanceID, bool isSuccess )
	{
		// Only SkillLevel events are handled, and only for the creature instance this window is
		// showing.
		switch (eventType)
		{
			case CreatureInventoryEventType.SkillLevel:
				{
					if (this.invenCreatureData == null)
					{
						return;
					}

					if (this.invenCreatureData.instanceId != creatureInstanceID)
					{
						return;
					}

					// Slot and level are read again from the instance for the remembered skill,
					// and then the selection, icons and castable marks are refreshed from the
					// instance's own data.
					int skillIndex = invenCreatureData.skillIndex( this.currentOriginalSkillData.skillId );
					byte skillLevel = invenCreatureData.skillLevel( this.currentOriginalSkillData.skillId );
					UpdateSkillInfoAtSelect( this.currentOriginalSkillData, skillIndex, skillLevel );

					this.UpdateDisplayAtCreatureData( this.invenCreatureData.data );
					this.UpdateDisplayAtSkill();
				}
				break;
		}
	}

	#endregion Event Callback
}
