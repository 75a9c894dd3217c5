/*
 * Keeps a first-in, first-out queue of MessageBoxData requests and the one request currently on
 * screen. RequestOpen enqueues a request and shows it at once only when nothing is showing. The
 * window answers through OnAnswered, which frees the slot, runs the request's handlers and then
 * shows the next waiting request. Both windows are built lazily through Create.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the message boxes one at a time, in the order they were asked for, and the toast. The boxes are
/// the prefabs Resources/GUI/MessageBoxGUI and Resources/GUI/ToastMessageBoxGUI, created under the
/// interface's anchor when first needed.
/// </summary>
public class MessageBoxManager : MonoBehaviour
{
	private static MessageBoxManager _instance;

	public static MessageBoxManager instance
	{
		get
		{
			// Falls back to a scene search when this is read before Awake has set the field.
			if (_instance == null)
				_instance = FindObjectOfType<MessageBoxManager>();
			return _instance;
		}
	}

	public const string MessageBoxPrefab = "GUI/MessageBoxGUI";
	public const string ToastPrefab = "GUI/ToastMessageBoxGUI";

	private readonly Queue<MessageBoxData> waiting = new Queue<MessageBoxData>();
	private MessageBoxData showing;
	private MessageBoxGUI messageBox;
	private ToastMessageBoxGUI toast;

	public ToastMessageBoxGUI toastMessageBox
	{
		get
		{
			if (toast == null)
				toast = Create<ToastMessageBoxGUI>(ToastPrefab);
			return toast;
		}
	}

	protected void Awake()
	{
		_instance = this;
	}

	protected void OnDestroy()
	{
		if (_instance == this)
			_instance = null;
	}

	public void RequestOpen(ref MessageBoxData data)
	{
		if (data == null)
			return;
		waiting.Enqueue(data);
		if (showing == null)
			ShowNext();
	}

	public void OnAnswered(MessageBoxData data, MessageBoxResult result)
	{
		// Only the request on screen frees the slot; an answer for any other request still reaches
		// its own handlers.
		if (data == showing)
			showing = null;
		// Handlers run before the next box is shown, so a handler that calls RequestOpen adds its
		// request behind those already waiting.
		data.SendResult(result);
		if (showing == null)
			ShowNext();
	}

	private void ShowNext()
	{
		if (waiting.Count == 0)
			return;
		if (messageBox == null)
			messageBox = Create<MessageBoxGUI>(MessageBoxPrefab);
		if (messageBox == null)
		{
			// Without a window, every waiting request is dropped and logged, and their handlers
			// are never called.
			while (waiting.Count > 0)
				Debug.LogError("MessageBoxManager: no prefab Resources/" + MessageBoxPrefab + "; not shown: " + waiting.Dequeue().messageText);
			return;
		}
		showing = waiting.Dequeue();
		messageBox.Show(showing);
	}

	private T Create<T>(string path) where T : WindowGUI
	{
		GUIManager gui = GUIManager.instance;
		// The window is parented under GUIManager's uiAnchor when a GUIManager exists, and under
		// this object otherwise.
		GameObject go = GUIManager.LoadGUI(path, gui != null ? gui.uiAnchor : transform);
		if (go == null)
			return null;
		T window = go.GetComponent<T>();
		window.PrepareWindow();
		return window;
	}
}
