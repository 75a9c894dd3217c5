using UnityEngine;

/// <summary>
/// The interface prefabs that are not windows, under Resources/GUI/ as the windows are: a prefab by its path
/// there ("LobbyGroup/EndingCredit"), a tutorial piece (GUI/Tutorial/&lt;TutorialGUIRes&gt;) and a popup image
/// (GUI/PopupImage/&lt;name&gt;).
/// </summary>
public partial class ResourceManager
{
	public const string TutorialGUIFolder = "Tutorial/";
	public const string PopupImageGUIFolder = "PopupImage/";

	public static GameObject CreateGUIPrefab(string path, GameObject parent = null)
	{
		GameObject prefab = Resources.Load<GameObject>(GUIManager.WindowPrefabFolder + path);
		if (prefab == null)
		{
			Debug.LogError("ResourceManager: no interface prefab Resources/" + GUIManager.WindowPrefabFolder + path);
			return null;
		}
		GameObject go = parent != null ? Instantiate(prefab, parent.transform) : Instantiate(prefab);
		go.name = prefab.name;
		return go;
	}

	public static GameObject CreateGUIPrefab(TutorialGUIRes res)
	{
		return CreateGUIPrefab(TutorialGUIFolder + res);
	}

	/// <summary>
	/// Creates the popup image of the name (GUI/PopupImage/&lt;name&gt;) hidden and with no parent, as a
	/// window is created: its caller fills it, places it and shows it. Null when there is no such prefab.
	/// </summary>
	public static GameObject CreatePoupImageGUIPrefab(string name)
	{
		GameObject go = GUIManager.LoadGUI(GUIManager.WindowPrefabFolder + PopupImageGUIFolder + name, null);
		if (go == null)
			Debug.LogError("ResourceManager: no popup image Resources/" + GUIManager.WindowPrefabFolder + PopupImageGUIFolder + name);
		return go;
	}
}
