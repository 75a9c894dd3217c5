/*
 * Anchors the UIRect on this object to the UI camera using four stored anchor points. On enable,
 * it waits until the end of the frame, then ApplyAnchors sets the target and copies each stored
 * point's relative and absolute values into the rect before updating. SetAnchorsFrom captures a
 * rect's current points as independent copies.
 */
using System.Collections;
using UnityEngine;

public class UICameraAnchor : MonoBehaviour
{
	[SerializeField] public bool disableOnStandalone;

	[SerializeField] public UIRect.AnchorPoint leftAnchor;
	[SerializeField] public UIRect.AnchorPoint rightAnchor;
	[SerializeField] public UIRect.AnchorPoint topAnchor;
	[SerializeField] public UIRect.AnchorPoint bottomAnchor;

	private void OnEnable()
	{
		// Started by method name, so the coroutine can also be stopped by that name.
		StartCoroutine("UpdateOnEndOfFrame");
	}

	private IEnumerator UpdateOnEndOfFrame()
	{
		yield return new WaitForEndOfFrame();
		ApplyAnchors();
	}

	private void DisableAnchors()
	{
		var rect = GetComponent<UIRect>();
		rect.ResetAnchors();
	}

	public void ApplyAnchors()
	{
		var rect = GetComponent<UIRect>();

		//Don't try to use GetComponent<UICamera>().transform during play, there's is a bug in the nightly version of NGUI which doesnt initialize UICamera properly before Unity3d Awake is called
		if (Application.isPlaying && UICamera.currentCamera != null)
		{
			rect.SetAnchor(UICamera.currentCamera.transform);
		}
		else
		{
			rect.SetAnchor(FindObjectOfType<UICamera>().transform);
		}

		// Values are copied after SetAnchor so they overwrite whatever offsets SetAnchor gave the
		// points.
		SetValue(rect.leftAnchor, leftAnchor);
		SetValue(rect.rightAnchor, rightAnchor);
		SetValue(rect.topAnchor, topAnchor);
		SetValue(rect.bottomAnchor, bottomAnchor);
		rect.UpdateAnchors();
	}

	public void SetAnchorsFrom(UIRect rect)
	{
		leftAnchor = GetCopy(rect.leftAnchor);
		rightAnchor = GetCopy(rect.rightAnchor);
		topAnchor = GetCopy(rect.topAnchor);
		bottomAnchor = GetCopy(rect.bottomAnchor);
	}

	private void SetValue(UIRect.AnchorPoint dest, UIRect.AnchorPoint source)
	{
		// Writes into the rect's existing anchor point rather than replacing it, so the target set
		// just before is kept.
		dest.Set(source.relative, source.absolute);
	}

	private UIRect.AnchorPoint GetCopy(UIRect.AnchorPoint source)
	{
		// A new point is created so the stored field never shares an object with the rect, and
		// later changes to the rect leave the stored values alone.
		var output = new UIRect.AnchorPoint();
		output.Set(source.relative, source.absolute);
		return output;
	}
}
