/*
 * Runs the general options tab: it fills its labels with localized strings, ties each group of
 * toggles to a handler, and shows the saved GameConfig values on the toggles. Awake localizes the
 * text and subscribes the handlers once. OnEnable runs every time the tab is shown and switches on
 * the toggle whose index equals the stored setting. OnDestroy unsubscribes the same handlers. Most
 * toggle arrays, labels and update handlers come from PauseInOption; only the scenario toggles and
 * their handler are declared here.
 */
using UnityEngine;
using System.Collections.Generic;

public class OptionGeneralTabPage : PauseInOption
{
	//--------------------------------------------------------------------------------
	#region	Private

	[SerializeField] private UIToggle[] uiToggleScene;
	[SerializeField] private UILabel[] uiToggleSceneText;
	[SerializeField] private UILabel uiSceneTitle;

	#endregion


	//--------------------------------------------------------------------------------
	#region	Public

	public override OptionTabPageType tabPageType { get { return OptionTabPageType.General; } }

	/// <summary>
	/// Every toggle in a group shares one handler, so each handler has to find the selected toggle
	/// itself. Each array needs at least as many entries as are indexed here: three for quality and
	/// frame, two for the rest. Otherwise this throws IndexOutOfRangeException. Awake runs before
	/// the first OnEnable, so the handlers are attached before OnEnable sets any toggle.
	/// </summary>
	protected override void Awake()
	{
		LocalizeDisplayText();


		EventDelegate.Add(uiToggleSoundBGM[0].onChange, UpdateOptionBGM);
		EventDelegate.Add(uiToggleSoundBGM[1].onChange, UpdateOptionBGM);

		EventDelegate.Add(uiToggleSoundEffect[0].onChange, UpdateOptionEffect);
		EventDelegate.Add(uiToggleSoundEffect[1].onChange, UpdateOptionEffect);

		EventDelegate.Add(uiToggleGraphicsQauilty[0].onChange, UpdateOptionGraphcisQuality);
		EventDelegate.Add(uiToggleGraphicsQauilty[1].onChange, UpdateOptionGraphcisQuality);
		EventDelegate.Add(uiToggleGraphicsQauilty[2].onChange, UpdateOptionGraphcisQuality);

		EventDelegate.Add(uiToggleGraphicsFrame[0].onChange, UpdateOptionGraphcisFrame);
		EventDelegate.Add(uiToggleGraphicsFrame[1].onChange, UpdateOptionGraphcisFrame);
		EventDelegate.Add(uiToggleGraphicsFrame[2].onChange, UpdateOptionGraphcisFrame);

		EventDelegate.Add(uiDungeonUIMode[0].onChange, UpdateOptionDungeonUI);
		EventDelegate.Add(uiDungeonUIMode[1].onChange, UpdateOptionDungeonUI);

		EventDelegate.Add(uiToggleScene[0].onChange, UpdateOptionScene);
		EventDelegate.Add(uiToggleScene[1].onChange, UpdateOptionScene);

		//画面振動のオプション設定の保存
		EventDelegate.Add(uiToggleShake[0].onChange, UpdateOptionShake);
		EventDelegate.Add(uiToggleShake[1].onChange, UpdateOptionShake);
	}

	/// <summary>
	/// Each stored option is used directly as an array index. For example, optionGraphicQuality 2
	/// turns on uiToggleGraphicsQauilty[2]. A stored value outside its array's bounds throws here.
	/// </summary>
	protected override void OnEnable()
	{
		uiToggleSoundBGM[GameConfig.instance.optoinSoundBGM].value = true;
		uiToggleSoundEffect[GameConfig.instance.optionSoundEffect].value = true;
		
		uiToggleGraphicsQauilty[GameConfig.instance.optionGraphicQuality].value = true;
		uiToggleGraphicsFrame[GameConfig.instance.optionGraphicFrame].value = true;
		uiDungeonUIMode[GameConfig.instance.optionDungeonUI].value = true;

		uiToggleScene[GameConfig.instance.optionScene].value = true;

		uiToggleShake[GameConfig.instance.optionShake].value = true;
		// The shake section is shown on every enable, whatever its state was before.
		shakeOptionParent.SetActive(true);
		
		// Scrolls the tab back to its start each time it is shown.
		uiTabScrollView.ResetPosition();
	}

	/// <summary>
	/// Left empty, so the base OnDisable does not run for this tab.
	/// </summary>
	protected override void OnDisable()
	{
	}

	/// <summary>
	/// Matches the Awake subscriptions one for one. The null checks skip toggles Unity has already
	/// destroyed, since destroyed components compare equal to null during teardown.
	/// </summary>
	protected override void OnDestroy()
	{
		if (uiToggleSoundBGM[0] != null)
			EventDelegate.Remove(uiToggleSoundBGM[0].onChange, UpdateOptionBGM);
		if (uiToggleSoundBGM[1] != null)
			EventDelegate.Remove(uiToggleSoundBGM[1].onChange, UpdateOptionBGM);

		if (uiToggleSoundEffect[0] != null)
			EventDelegate.Remove(uiToggleSoundEffect[0].onChange, UpdateOptionEffect);
		if (uiToggleSoundEffect[1] != null)
			EventDelegate.Remove(uiToggleSoundEffect[1].onChange, UpdateOptionEffect);

		if (uiToggleGraphicsQauilty[0] != null)
			EventDelegate.Remove(uiToggleGraphicsQauilty[0].onChange, UpdateOptionGraphcisQuality);
		if (uiToggleGraphicsQauilty[1] != null)
			EventDelegate.Remove(uiToggleGraphicsQauilty[1].onChange, UpdateOptionGraphcisQuality);
		if (uiToggleGraphicsQauilty[2] != null)
			EventDelegate.Remove(uiToggleGraphicsQauilty[2].onChange, UpdateOptionGraphcisQuality);

		if (uiToggleGraphicsFrame[0] != null)
			EventDelegate.Remove(uiToggleGraphicsFrame[0].onChange, UpdateOptionGraphcisFrame);
		if (uiToggleGraphicsFrame[1] != null)
			EventDelegate.Remove(uiToggleGraphicsFrame[1].onChange, UpdateOptionGraphcisFrame);
		if (uiToggleGraphicsFrame[2] != null)
			EventDelegate.Remove(uiToggleGraphicsFrame[2].onChange, UpdateOptionGraphcisFrame);

		if (uiDungeonUIMode[0] != null)
			EventDelegate.Remove(uiDungeonUIMode[0].onChange, UpdateOptionDungeonUI);
		if (uiDungeonUIMode[1] != null)
			EventDelegate.Remove(uiDungeonUIMode[1].onChange, UpdateOptionDungeonUI);

		if (uiToggleScene[0] != null)
			EventDelegate.Remove(uiToggleScene[0].onChange, UpdateOptionScene);
		if (uiToggleScene[1] != null)
			EventDelegate.Remove(uiToggleScene[1].onChange, UpdateOptionScene);

		if (uiToggleShake[0] != null)
			EventDelegate.Remove(uiToggleShake[0].onChange, UpdateOptionShake);
		if (uiToggleShake[1] != null)
			EventDelegate.Remove(uiToggleShake[1].onChange, UpdateOptionShake);
	}

	private void LocalizeDisplayText()
	{
		//*音量設定タイトル */
		uiSoundTitle.text = StringTableManager.GetString(UIText.OptionSoundTitle);

		//*BGMタイトル */
		uiSoundBGMTitle.text = StringTableManager.GetString(UIText.OptionSoundBGMTitle);

		//*SEタイトル */
		uiSoundEffectTitle.text = StringTableManager.GetString(UIText.OptionSoundEffectTitle);

		//*画面設定タイトル */
		uiGraphicsTitle.text = StringTableManager.GetString(UIText.OptionGraphicsTitle);

		//*画質設定タイトル */
		uiGraphicsQaulityTitle.text = StringTableManager.GetString(UIText.OptionGraphicQuality);

		uiGraphicsFrameTitle.text = StringTableManager.GetString(UIText.OptionGraphicFrame);

		//*バトル画面の左右配置 */
		uiDungeonUITitle.text = StringTableManager.GetString(UIText.OptionDungeonUIModeTitle);

		//* クエスト・イベント等の1回きりのシナリオ演出を 繰り返し再生するのか、一度再生したら以後は省略するのか を選ぶ */
		uiSceneTitle.text = StringTableManager.GetString(UIText.OptionScenarioTitle);

		//*画面振動設定タイトル */
		uiShakeTitle.text = StringTableManager.GetString(UIText.OptionShakeTitle);
		// The battle row of the shake section is titled with the shared CommonBattle string.
		uiShakeDungeonTitle.text = StringTableManager.GetString(UIText.CommonBattle);


		//* BGM音量 toggle */
		uiToggleSoundBGMText[0].text = StringTableManager.GetString(UIText.OptionToggleNo);
		uiToggleSoundBGMText[1].text = StringTableManager.GetString(UIText.OptionToggleOk);

		//* Effect音量 toggle */
		uiToggleSoundEffectText[0].text = StringTableManager.GetString(UIText.OptionToggleNo);
		uiToggleSoundEffectText[1].text = StringTableManager.GetString(UIText.OptionToggleOk);

		//* 画質 toggle */
		uiToggleGraphicsQaultyText[0].text = StringTableManager.GetString(UIText.OptionGraphicsLow);
		uiToggleGraphicsQaultyText[1].text = StringTableManager.GetString(UIText.OptionGraphicsMiddle);
		uiToggleGraphicsQaultyText[2].text = StringTableManager.GetString(UIText.OptionGraphicsHigh);

		// The frame toggles reuse the Low, Middle and High strings of the quality toggles, so
		// index 0 to 2 reads the same in both groups.
		uiToggleGraphicsFrameText[0].text = StringTableManager.GetString(UIText.OptionGraphicsLow);
		uiToggleGraphicsFrameText[1].text = StringTableManager.GetString(UIText.OptionGraphicsMiddle);
		uiToggleGraphicsFrameText[2].text = StringTableManager.GetString(UIText.OptionGraphicsHigh);

		//*バトルUIの配置 toggle */
		uiDungeonUIModeText[0].text = StringTableManager.GetString(UIText.OptionDungeonUILeft);
		uiDungeonUIModeText[1].text = StringTableManager.GetString(UIText.OptionDungeonUIRight);

		//* 1回のみ。繰り返し toggle */
		uiToggleSceneText[0].text = StringTableManager.GetString(UIText.OptionToggleOne);
		uiToggleSceneText[1].text = StringTableManager.GetString(UIText.OptionToggleRoop);

		//*画面振動 toggle */
		uiToggleShakeText[0].text = StringTableManager.GetString(UIText.OptionToggleNo);
		uiToggleShakeText[1].text = StringTableManager.GetString(UIText.OptionToggleOk);
	}

	/// <summary>
	/// Empty override, so the base Start does not run. All setup stays in Awake and OnEnable.
	/// </summary>
	protected override void Start() { }

	/// <summary>
	/// Scans the scene toggles in order and stores the index of the first one that is on. With only
	/// toggle 1 on, optionScene becomes 1 and the OK touch sound plays.
	/// </summary>
	private void UpdateOptionScene()
	{
		int selectScene = -1;
		for (int i = 0; i < uiToggleScene.Length; i++)
		{
			if (uiToggleScene[i].value)
			{
				selectScene = i;
				break;
			}
		}
		// If no toggle is on, selectScene is still -1. This check then ends the method early, so
		// the stored option stays unchanged and no sound plays.
		if (Global.IsInvalidValue(selectScene))
			return;

		GameConfig.instance.optionScene = selectScene;

		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
	}

	#endregion
}
