using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the network replies reach through the interface: the dungeon screens' steps, the rewards of a
/// result, the menus' new-marks, the windows hidden while a direction plays, and the figures of the
/// lord's creatures in the camp (built from the prefab of the costume a creature wears, else of its own
/// graphic, under Resources/Character/ as the lord's).
/// </summary>
public partial class GUIManager
{
	private readonly DungeonGUIManager _dungeonGUIManager = new DungeonGUIManager();
	private readonly RewardManager _rewardManager = new RewardManager();
	private readonly MenuNotifyManager _menuNotifyManager = new MenuNotifyManager();

	public DungeonGUIManager dungeonGUIManager
	{
		get { return _dungeonGUIManager; }
	}

	public RewardManager rewardManager
	{
		get { return _rewardManager; }
	}

	public MenuNotifyManager menuNotifyManager
	{
		get { return _menuNotifyManager; }
	}

	public T GetWindow<T>(WindowType type) where T : WindowGUI
	{
		return GetWindow(type) as T;
	}

	private readonly List<WindowGUI> _hiddenForDirect = new List<WindowGUI>();

	/// <summary>
	/// Hides the open windows while a direction plays (false), or shows again those it hid that are still
	/// hidden (true).
	/// </summary>
	public void SetActiveForDirect(bool isActive)
	{
		if (!isActive)
		{
			foreach (var window in windows.Values)
			{
				if (window != null && window.isOpened)
				{
					_hiddenForDirect.Add(window);
					window.gameObject.SetActive(false);
				}
			}
			return;
		}

		foreach (var window in _hiddenForDirect)
		{
			if (window != null && !window.gameObject.activeSelf)
				window.gameObject.SetActive(true);
		}
		_hiddenForDirect.Clear();
	}

	private readonly Dictionary<long, GameObject> _memberModels = new Dictionary<long, GameObject>();

	public void CreateCreatureModel(InventoryCreatureData creature)
	{
		if (creature == null)
			return;
		RemoveMemberModel(creature.instanceId);

		CostumeData costume = creature.costume != null ? creature.costume.data : null;
		CreatureData data = creature.data;
		string prefabName = (costume != null && !string.IsNullOrEmpty(costume.costumePrefeb)) ? costume.costumePrefeb
			: (data != null ? data.graphicPrefeb : null);
		if (string.IsNullOrEmpty(prefabName))
			prefabName = creature.GetCreatureId();

		GameObject prefab = Resources.Load<GameObject>(LordUserManager.LordModelFolder + prefabName);
		GameObject model = prefab != null ? Instantiate(prefab) as GameObject : new GameObject(prefabName);
		model.name = prefabName;
		model.transform.parent = transform;
		_memberModels[creature.instanceId] = model;
	}

	public void RemoveMemberModel(long instanceId)
	{
		GameObject model;
		if (!_memberModels.TryGetValue(instanceId, out model))
			return;
		_memberModels.Remove(instanceId);
		if (model != null)
			Destroy(model);
	}
}
