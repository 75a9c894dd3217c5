using NPatch;
using UnityEngine;

/// <summary>
/// The title scene: once the network has entered and chosen the server node (EnablePatchGUI), the patch
/// window runs the patch launcher with the title's PatchHandler; when the patch has ended, the title opens
/// with its login button.
/// </summary>
public class TitleSceneManager : MonoBehaviour
{
	private static TitleSceneManager _instance;

	public static TitleSceneManager instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType<TitleSceneManager>();
			return _instance;
		}
	}

	public PatchGUI uiPatchGUI;

	private readonly PatchHandler patchHandler = new PatchHandler();

	private void Awake()
	{
		_instance = this;
		gameObject.AddComponent<NPatchLauncherBehaviour>();
		EventGenerator.instance.OnUpdateGUI += OnUpdateGUI;

		// Back on the title after a logout the network has entered already: the title opens at once.
		if (GameConfig.instance.statusForEnterToy == NetworkManager.EnterToyStatus.Passed)
			OpenTitle();
	}

	private void OnDestroy()
	{
		EventGenerator.instance.OnUpdateGUI -= OnUpdateGUI;
	}

	private void OnUpdateGUI(GUIEventType type, WindowType windowType)
	{
		if (type == GUIEventType.EnablePatchGUI)
			OpenPatch();
	}

	private void OpenPatch()
	{
		uiPatchGUI = GUIManager.instance.OpenAndReturnWindow(WindowType.Patch) as PatchGUI;
		uiPatchGUI.ReadyPatch();
	}

	public void StartPatch()
	{
		NPatchLauncherBehaviour.Instance.StartLauncher(patchHandler);
	}

	public void OpenTitle()
	{
		if (GUIManager.instance.IsOpen(WindowType.Title) == false)
			GUIManager.instance.OpenWindow(WindowType.Title);
	}
}
