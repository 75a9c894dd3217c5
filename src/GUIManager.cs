using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The interface's root: the UI camera with its anchor, under which the windows live, and the windows by
/// type. A window is created hidden from its prefab Resources/GUI/&lt;WindowType&gt; (its root component is
/// the window class) when it is asked for by EventGenerator.UpdateGUI(Create, type) or opened, prepared
/// once, then opened and closed through it. The message boxes and the back-key stack live on the same object.
/// </summary>
public partial class GUIManager : MonoBehaviour
{
	private static GUIManager _instance;

	public static GUIManager instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType<GUIManager>();
			return _instance;
		}
	}

	public const string WindowPrefabFolder = "GUI/";

	[SerializeField] private Camera _uiCamera;
	[SerializeField] private Transform _uiAnchor;
	[SerializeField] private TouchEffectManager _touchEffectManager;

	private readonly Dictionary<WindowType, WindowGUI> windows = new Dictionary<WindowType, WindowGUI>();

	/// <summary>The camera that shows the interface; its first child is the anchor.</summary>
	public static Camera uiCamera
	{
		get { return instance != null ? instance._uiCamera : null; }
	}

	public Transform uiAnchor
	{
		get { return _uiAnchor; }
	}

	public TouchEffectManager touchEffectManager
	{
		get { return _touchEffectManager; }
	}

	private VisitMode _visitMode = VisitMode.None;
	/// <summary>Whose camp the screens show: None for the player's own, else the mode of the visit.</summary>
	public VisitMode visitMode
	{
		get { return _visitMode; }
	}

	public long visitLordId { get; private set; }

	public VisitMode visitReserveMode = VisitMode.None;

	/// <summary>The package popup whose goods a window opened from it shows.</summary>
	public int packagePopupID = -1;

	protected virtual void Awake()
	{
		_instance = this;

		if (_uiCamera == null)
		{
			var cameraObject = new GameObject("Camera");
			cameraObject.transform.SetParent(transform, false);
			_uiCamera = cameraObject.AddComponent<Camera>();
			cameraObject.AddComponent<UICamera>();
		}
		if (_uiAnchor == null)
		{
			var anchorObject = new GameObject("Anchor");
			anchorObject.transform.SetParent(_uiCamera.transform, false);
			_uiAnchor = anchorObject.transform;
		}
		if (_touchEffectManager == null)
		{
			var effectObject = new GameObject("TouchEffectManager");
			effectObject.transform.SetParent(_uiAnchor, false);
			_touchEffectManager = effectObject.AddComponent<TouchEffectManager>();
		}
		if (GetComponent<MessageBoxManager>() == null)
			gameObject.AddComponent<MessageBoxManager>();
		if (GetComponent<InputController>() == null)
			gameObject.AddComponent<InputController>();

		EventGenerator.instance.OnUpdateGUI += OnUpdateGUI;

		// The prefab holder and the lord's top bar are asked for (GetWindow) without ever being created by a screen:
		// they are there from the start.
		foreach (WindowType type in new[] { WindowType.WidgetGUIPrefabs, WindowType.LordInfo })
			if (Resources.Load<GameObject>(WindowPrefabFolder + type) != null)
				CreateWindow(type);
	}

	protected virtual void OnDestroy()
	{
		EventGenerator.instance.OnUpdateGUI -= OnUpdateGUI;
		if (_instance == this)
			_instance = null;
	}

	private void OnUpdateGUI(GUIEventType type, WindowType windowType)
	{
		if (type == GUIEventType.Create)
			CreateWindow(windowType);
	}

	/// <summary>
	/// Loads an interface prefab under the parent, hidden: its scripts wake when it is first shown. A window
	/// is a panel, so its root gets one when the prefab has none. Null when there is no such prefab.
	/// </summary>
	public static GameObject LoadGUI(string resourcePath, Transform parent)
	{
		var prefab = Resources.Load<GameObject>(resourcePath);
		if (prefab == null)
			return null;
		bool active = prefab.activeSelf;
		prefab.SetActive(false);
		var go = Instantiate(prefab, parent);
		prefab.SetActive(active);
		go.name = prefab.name;
		if (go.GetComponent<UIPanel>() == null)
			go.AddComponent<UIPanel>();
		return go;
	}

	private WindowGUI CreateWindow(WindowType type)
	{
		var window = GetWindow(type);
		if (window != null)
			return window;
		return CreateWindow(type, _uiAnchor);
	}

	private WindowGUI CreateWindow(WindowType type, Transform parent)
	{
		var go = LoadGUI(WindowPrefabFolder + type, parent);
		if (go == null)
		{
			Debug.LogError("GUIManager: no window prefab Resources/" + WindowPrefabFolder + type);
			return null;
		}
		go.name = type.ToString();
		var window = go.GetComponent<WindowGUI>();
		if (window == null)
		{
			Debug.LogError("GUIManager: the prefab of " + type + " has no window component");
			Destroy(go);
			return null;
		}
		windows[type] = window;
		window.PrepareWindow();
		return window;
	}

	public WindowGUI GetWindow(WindowType type)
	{
		WindowGUI window;
		if (windows.TryGetValue(type, out window) && window != null)
			return window;
		windows.Remove(type);
		return null;
	}

	public void OpenWindow(WindowType type)
	{
		var window = CreateWindow(type);
		if (window != null)
			window.OpenWindow();
	}

	public WindowGUI OpenAndReturnWindow(WindowType type)
	{
		OpenWindow(type);
		return GetWindow(type);
	}

	public void CloseWindow(WindowType type)
	{
		var window = GetWindow(type);
		if (window != null)
			window.CloseWindow();
	}

	public bool IsOpen(WindowType type)
	{
		var window = GetWindow(type);
		return window != null && window.isOpened;
	}

	public bool AreOnlyWindowTypesOpen(List<WindowType> types)
	{
		foreach (var each in windows)
		{
			if (each.Value != null && each.Value.isOpened && !types.Contains(each.Key))
				return false;
		}
		return true;
	}

	/// <summary>
	/// Creates a new window of the type under the parent (hidden and prepared), in place of any window of the
	/// type created before, and gives it back as T (null when there is no prefab or it is not a T).
	/// </summary>
	public T CreateGUI<T>(WindowType type, Transform parent) where T : WindowGUI
	{
		return CreateWindow(type, parent != null ? parent : _uiAnchor) as T;
	}

	public void UnregisterGUI(WindowType type)
	{
		windows.Remove(type);
	}

	public void DestroyWindowsGUI(WindowType type)
	{
		var window = GetWindow(type);
		windows.Remove(type);
		if (window != null)
			Destroy(window.gameObject);
	}

	public void SetVisitMode(VisitMode mode, long lordId)
	{
		_visitMode = mode;
		visitLordId = mode == VisitMode.None ? 0L : lordId;
	}
}
