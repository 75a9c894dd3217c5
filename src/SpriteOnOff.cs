using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A button with two looks, On and Off, and a third, None: each look is an object (its sprite) and a label,
/// and the state shows the look's object and label and hides the others. Taps reach it through its
/// UIEventListener, as on any button.
/// </summary>
public class SpriteOnOff : MonoBehaviour
{
	[SerializeField] private ButtonState _state = ButtonState.On;
	[SerializeField] private GameObject onObject;
	[SerializeField] private GameObject offObject;
	[SerializeField] private GameObject noneObject;
	[SerializeField] private UILabel onLabel;
	[SerializeField] private UILabel offLabel;
	[SerializeField] private UILabel noneLabel;

	public ButtonState state
	{
		get { return _state; }
		set
		{
			_state = value;
			ApplyState();
		}
	}

	protected virtual void Awake()
	{
		ApplyState();
	}

	private void ApplyState()
	{
		var shown = new HashSet<GameObject>();
		AddLook(shown, _state == ButtonState.On ? onObject : _state == ButtonState.Off ? offObject : noneObject);
		AddLook(shown, LabelOf(_state));
		foreach (ButtonState each in new[] { ButtonState.On, ButtonState.Off, ButtonState.None })
		{
			SetShown(each == ButtonState.On ? onObject : each == ButtonState.Off ? offObject : noneObject, shown);
			SetShown(LabelOf(each), shown);
		}
	}

	private UILabel LabelOf(ButtonState look)
	{
		return look == ButtonState.On ? onLabel : look == ButtonState.Off ? offLabel : noneLabel;
	}

	private static void AddLook(HashSet<GameObject> shown, Component part)
	{
		if (part != null)
			shown.Add(part.gameObject);
	}

	private static void AddLook(HashSet<GameObject> shown, GameObject part)
	{
		if (part != null)
			shown.Add(part);
	}

	private static void SetShown(Component part, HashSet<GameObject> shown)
	{
		if (part != null)
			SetShown(part.gameObject, shown);
	}

	private static void SetShown(GameObject part, HashSet<GameObject> shown)
	{
		if (part != null)
			part.SetActive(shown.Contains(part));
	}

	public void SetLabel(string text)
	{
		SetOnLabel(text);
		SetOffLabel(text);
		SetNoneLabel(text);
	}

	public void SetOnLabel(string text)
	{
		if (onLabel != null)
			onLabel.text = text;
	}

	public void SetOffLabel(string text)
	{
		if (offLabel != null)
			offLabel.text = text;
	}

	public void SetNoneLabel(string text)
	{
		if (noneLabel != null)
			noneLabel.text = text;
	}
}
