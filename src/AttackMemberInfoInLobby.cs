/*
 * Shows one attack-team member in the lobby: an owned creature, a creature given only by its data,
 * or the lord. Portrait taps are passed on to listeners. The creature variants draw through
 * ShowCreature, which resets the face. ShowFace then lays a face sprite over the illustration,
 * found from the illustration's sprite name.
 */
using UnityEngine;

/// <summary>
/// A member of the attack team as the lobby shows it. curItem is the owned hero shown, null for a
/// creature not owned or the lord.
/// </summary>
public class AttackMemberInfoInLobby : MonoBehaviour
{
	public delegate void OnSelectPortraitHandler(PortraitIconBase portrait);
	public event OnSelectPortraitHandler OnSelectPortraitEvent;

	[SerializeField] private PortraitIconBase uiPortrait;
	[SerializeField] private UILabel uiName;
	[SerializeField] private UISprite uiIllust;
	[SerializeField] private UISprite uiFace;

	private InventoryCreatureData _curItem;

	public InventoryCreatureData curItem
	{
		get { return _curItem; }
	}

	void Awake()
	{
		UIEventListener.Get(uiPortrait.gameObject).onClick += OnPortraitPressed;
	}

	void OnDestroy()
	{
		if (uiPortrait != null)
			UIEventListener.Get(uiPortrait.gameObject).onClick -= OnPortraitPressed;
	}

	public void UpdateDisplay(InventoryCreatureData creature)
	{
		_curItem = creature;
		ShowCreature(creature != null ? creature.data : null);
		// Only an owned creature sets a level on the portrait; with null, no level is set.
		if (creature != null)
			uiPortrait.UpdateDisplayAtLevel(creature.level);
	}

	public void UpdateDisplay(CreatureData creatureData)
	{
		_curItem = null;
		ShowCreature(creatureData);
	}

	public void UpdateDisplayLord()
	{
		_curItem = null;
		// Only the name, level and face are set, so the portrait icon and illustration of an
		// earlier member stay unless ClearIllust runs.
		uiName.text = LordUserManager.instance.lordUser.nickName;
		uiPortrait.UpdateDisplayAtLevel(LordUserManager.instance.lordData.lordLevel);
		ShowFace(CreatureFaceType.Normal);
	}

	public void ClearIllust()
	{
		uiIllust.atlas = null;
		uiIllust.spriteName = null;
		uiFace.gameObject.SetActive(false);
	}

	/// <summary>Puts the face on the illustration; the normal face is the illustration's own.</summary>
	public void ShowFace(CreatureFaceType face)
	{
		string faceName = null;
		// A face is looked up only for a non-normal face on an illustration that has a sprite.
		// Otherwise faceName stays null and the overlay is hidden.
		if (face != CreatureFaceType.Normal && FaceDataManager.instance != null && !string.IsNullOrEmpty(uiIllust.spriteName))
			faceName = FaceDataManager.instance.GetFaceName(FaceDataManager.instance.GetFaceData(uiIllust.spriteName), (int)face);

		uiFace.spriteName = faceName;
		uiFace.gameObject.SetActive(!string.IsNullOrEmpty(faceName));
	}

	private void ShowCreature(CreatureData creatureData)
	{
		string icon = creatureData != null ? creatureData.creatureIcon : null;
		uiName.text = creatureData != null ? creatureData.name : string.Empty;
		// Every creature icon sits in the PlayerIcon atlas, so the portrait and the illustration
		// share one atlas and sprite name.
		UIAtlas atlas = AtlasManager.GetAtlasAsCreatureIcon(AtlasType.PlayerIcon, icon);
		uiPortrait.UpdateDisplayAtIcon(atlas, icon);
		uiIllust.atlas = atlas;
		uiIllust.spriteName = icon;
		ShowFace(CreatureFaceType.Normal);
	}

	private void OnPortraitPressed(GameObject go)
	{
		if (OnSelectPortraitEvent != null)
			OnSelectPortraitEvent(uiPortrait);
	}
}
