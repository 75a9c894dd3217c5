using NPatch;
using UnityEngine;

/// <summary>
/// The title's patch window: it starts the patch (ReadyPatch, again on a retry), shows whether a pack is
/// downloaded or installed and how far the pack and the whole patch are, tells of a failure with the retry
/// PatchHandler chose, and opens the title when the patch has ended.
/// </summary>
public class PatchGUI : WindowGUI
{
	public enum PatchMode
	{
		Download,
		Install,
	}

	[SerializeField] private UILabel uiPatchModeLabel;
	[SerializeField] private UILabel uiPercentLabel;
	[SerializeField] private UISlider uiTaskProgress;
	[SerializeField] private UISlider uiTotalProgress;

	public void ReadyPatch()
	{
		uiPatchModeLabel.text = string.Empty;
		SetPatchProgressPercentage(0f, 0f);
		TitleSceneManager.instance.StartPatch();
	}

	public void SetPatchMode(PatchMode mode)
	{
		uiPatchModeLabel.text = mode.ToString();
	}

	/// <summary>The part done, from 0 to 1, of the current pack and of the whole patch.</summary>
	public void SetPatchProgressPercentage(float taskPercentage, float totalPercentage)
	{
		uiTaskProgress.value = taskPercentage;
		uiTotalProgress.value = totalPercentage;
		uiPercentLabel.text = string.Format("{0} {1}%", StringTableManager.GetString(UIText.PatchingPercent), Mathf.RoundToInt(totalPercentage * 100f));
	}

	public void ShowPatchRetryMessageBox(ERRORLEVEL errorLevel, MessageBoxData.DelegateResultHanlder resultHandler)
	{
		MessageBoxData data = new MessageBoxData();
		MessageBoxShowType buttonType = resultHandler != null ? MessageBoxShowType.OK_CANCEL : MessageBoxShowType.OK;
		data.SetMessageBoxData(StringTableDefineManager.GetString(errorLevel), resultHandler, buttonType, null, null);
		MessageBoxManager.instance.RequestOpen(ref data);
	}

	public void EndPatch(bool isSuccess)
	{
		CloseWindow();
		if (isSuccess)
			TitleSceneManager.instance.OpenTitle();
	}
}
