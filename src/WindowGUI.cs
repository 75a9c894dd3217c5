using UnityEngine;

/// <summary>
/// The base of the game's windows. GUIManager creates a window hidden from its prefab
/// (Resources/GUI/&lt;WindowType&gt;), prepares it once and opens and closes it; a window shows while its
/// object is active. The Unity messages are virtual so that each window overrides the ones it uses.
/// </summary>
public class WindowGUI : MonoBehaviour
{
	private bool _isOpened;

	public bool isOpened
	{
		get { return _isOpened && gameObject.activeSelf; }
	}

	/// <summary>Set by a window while PrepareWindow builds it hidden, so its open steps can skip what only a
	/// real opening does.</summary>
	public bool isPreparingWindow { get; protected set; }

	protected virtual void Awake() { }
	protected virtual void OnEnable() { }
	protected virtual void OnDisable() { }
	protected virtual void Start() { }
	protected virtual void OnDestroy() { }

	/// <summary>
	/// Builds the window once, after GUIManager created it and before its first opening. The window stays
	/// hidden; windows with parts to build override this.
	/// </summary>
	public virtual void PrepareWindow()
	{
		gameObject.SetActive(false);
	}

	public virtual bool OpenWindow()
	{
		bool wasOpened = isOpened;
		_isOpened = true;
		gameObject.SetActive(true);
		return !wasOpened;
	}

	public virtual bool CloseWindow()
	{
		bool wasOpened = isOpened;
		_isOpened = false;
		gameObject.SetActive(false);
		return wasOpened;
	}
}
