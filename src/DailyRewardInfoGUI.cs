/*
 * Popup that previews tomorrow's reward of a short-term attendance event each time it is enabled.
 * OnEnable looks up the popup data for a fixed event and takes the second day's entry. It then
 * fills the reward element and its text, and points two sprites at an atlas found by spriteName.
 * Show builds the prefab, sets its body text and attaches it under the UI camera's first child.
 */
using UnityEngine;

public class DailyRewardInfoGUI : PopupImageGUI {

    [SerializeField]
    ShortTermAttendanceCheckElement tomorrowElement;

    [SerializeField]
    string spriteName;

    [SerializeField]
    string faceSpriteName;

    [SerializeField]
    UISprite illuSprite;

    [SerializeField]
    UISprite illuFaceSprite;


    protected override void OnEnable()
    {
        base.OnEnable();
        ShortAttendPopup popup = ShortAttendPopupManager.instance.GetDataWithDay(EventState.EVENT_STONE_LIBRARY);
        ShortAttendData[] data = ShortAttendDataManager.instance.GetShortAttendanceData(popup);

        // Index 1 is the entry after the first, so the data array must hold at least two entries.
        ShortAttendData tomorrowData = data[1];

        RewardType tomorrowRewardType = ShortTermAttendaceCheckPopupGUI.GetRewardType(tomorrowData.resourceType);
        tomorrowElement.SetReward(1, 0, tomorrowRewardType, tomorrowData.name, tomorrowData.display, tomorrowData.resourceValue01, tomorrowData.resourceValue02, false, false);

        int sticker = tomorrowData.name;
        string description = StringTableManager.GetStringAtValue(sticker);

        // When the first lookup returns text containing "§", the id is passed through
        // DataFunc.ConverHexToDec and looked up again.
        if (description.Contains("§")) {
            description = StringTableManager.GetStringAtValue(DataFunc.ConverHexToDec(sticker));
        }

        tomorrowElement.rewardText.text = description;

        UIAtlas tomorrowAtlas = AtlasManager.GetAtlasAsCreatureIcon(AtlasType.PlayerIcon, spriteName);

        illuSprite.atlas = tomorrowAtlas;
        illuSprite.spriteName = spriteName;
        illuSprite.MakePixelPerfect();

        illuFaceSprite.atlas = tomorrowAtlas;
        illuFaceSprite.spriteName = faceSpriteName;
        illuFaceSprite.MakePixelPerfect();
    }

	/// <summary>
	/// Returns the input, a space, then its string-table text, or "error" when parsing or lookup
	/// throws.
	/// </summary>
	string GetDebug(string value) {
		string result = null;
		try {
			result = StringTableManager.GetStringAtValue(int.Parse(value));
		} catch {
			result = "error";
		}
		return value + " " + result;
	}

	public static void Show() {
        GameObject go = ResourceManager.CreatePoupImageGUIPrefab("DailyRewardInfoGUI");
        PopupImageGUI gui = go.GetComponent<PopupImageGUI>();

        gui.SetTextContent(StringTableManager.GetString(UIText.DailyRewardInfoPopup));

		go.SetActive(true);
        Transform tr = go.transform;
		// Parent is set first, so the zero position and unit scale that follow are relative to the
		// UI root.
		tr.parent = GUIManager.uiCamera.transform.GetChild(0).transform;
		tr.localPosition = Vector3.zero;
		tr.localScale = Vector3.one;
	}

}
