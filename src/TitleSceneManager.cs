using UnityEngine;

/// <summary>
/// The title scene: once the network has entered and chosen the server node (EnablePatchGUI), the title
/// opens with its login button.
/// </summary>
public class TitleSceneManager : MonoBehaviour
{
	private void Awake()
	{
		EventGenerator.instance.OnUpdateGUI += OnUpdateGUI;
	}

	/// <summary>Back on the title after a logout the network has entered already: the title opens at once.</summary>
	private void Start()
	{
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
			OpenTitle();
	}

	private void OpenTitle()
	{
		if (GUIManager.instance.IsOpen(WindowType.Title) == false)
			GUIManager.instance.OpenWindow(WindowType.Title);
	}
}
