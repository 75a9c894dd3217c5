/*
 * Turns each options row's toggle group into a GameConfig setting: every UpdateOption method asks
 * GetSelectedIndex for the first toggle that is on, writes that index into its own GameConfig
 * field and plays the OK touch sound. When the group has no toggle on, the method stops before
 * both steps, so the stored value stays as it was and no sound plays. The label, title, shake
 * parent and scroll view fields are protected so the derived tab can use them.
 */
using UnityEngine;

/// <summary>
/// The sound, graphics, battle layout and shake rows of the options: each row is a group of toggles
/// whose index is the value kept in GameConfig. The general options tab derives from it.
/// </summary>
public class PauseInOption : OptionSubTabPage
{
	/// <summary>
	/// The order of each toggle array is the stored value: with the second BGM toggle on,
	/// optoinSoundBGM becomes 1.
	/// </summary>
	[SerializeField] protected UIToggle[] uiToggleSoundBGM;
	[SerializeField] protected UILabel[] uiToggleSoundBGMText;
	[SerializeField] protected UIToggle[] uiToggleSoundEffect;
	[SerializeField] protected UILabel[] uiToggleSoundEffectText;
	[SerializeField] protected UIToggle[] uiToggleGraphicsQauilty;
	[SerializeField] protected UILabel[] uiToggleGraphicsQaultyText;
	[SerializeField] protected UIToggle[] uiToggleGraphicsFrame;
	[SerializeField] protected UILabel[] uiToggleGraphicsFrameText;
	[SerializeField] protected UIToggle[] uiDungeonUIMode;
	[SerializeField] protected UILabel[] uiDungeonUIModeText;
	[SerializeField] protected UIToggle[] uiToggleShake;
	[SerializeField] protected UILabel[] uiToggleShakeText;

	[SerializeField] protected UILabel uiSoundTitle;
	[SerializeField] protected UILabel uiSoundBGMTitle;
	[SerializeField] protected UILabel uiSoundEffectTitle;
	[SerializeField] protected UILabel uiGraphicsTitle;
	[SerializeField] protected UILabel uiGraphicsQaulityTitle;
	[SerializeField] protected UILabel uiGraphicsFrameTitle;
	[SerializeField] protected UILabel uiDungeonUITitle;
	[SerializeField] protected UILabel uiShakeTitle;
	[SerializeField] protected UILabel uiShakeDungeonTitle;

	[SerializeField] protected GameObject shakeOptionParent;
	[SerializeField] protected UIScrollView uiTabScrollView;

	/// <summary>The index of the first toggle that is on; -1 when none is, as while a group switches.</summary>
	protected static int GetSelectedIndex(UIToggle[] toggles)
	{
		// Scans from index 0, so if two toggles were on at once the lower index wins; an empty
		// array returns -1.
		for (int i = 0; i < toggles.Length; i++)
		{
			if (toggles[i].value)
				return i;
		}
		return -1;
	}

	protected void UpdateOptionBGM()
	{
		int index = GetSelectedIndex(uiToggleSoundBGM);
		// Skipping -1 keeps an out-of-range index out of the config.
		if (index < 0)
			return;
		GameConfig.instance.optoinSoundBGM = index;
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
	}

	protected void UpdateOptionEffect()
	{
		int index = GetSelectedIndex(uiToggleSoundEffect);
		if (index < 0)
			return;
		GameConfig.instance.optionSoundEffect = index;
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
	}

	/// <summary>
	/// The graphics quality and frame rows follow the same steps, and each writes only its own
	/// field.
	/// </summary>
	protected void UpdateOptionGraphcisQuality()
	{
		int index = GetSelectedIndex(uiToggleGraphicsQauilty);
		if (index < 0)
			return;
		GameConfig.instance.optionGraphicQuality = index;
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
	}

	protected void UpdateOptionGraphcisFrame()
	{
		int index = GetSelectedIndex(uiToggleGraphicsFrame);
		if (index < 0)
			return;
		GameConfig.instance.optionGraphicFrame = index;
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
	}

	protected void UpdateOptionDungeonUI()
	{
		int index = GetSelectedIndex(uiDungeonUIMode);
		if (index < 0)
			return;
		GameConfig.instance.optionDungeonUI = index;
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
	}

	/// <summary>
	/// Shake writes optionShake; for example, the third toggle on stores 2.
	/// </summary>
	protected void UpdateOptionShake()
	{
		int index = GetSelectedIndex(uiToggleShake);
		if (index < 0)
			return;
		GameConfig.instance.optionShake = index;
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
	}
}
