/*
 * Creates effects by loading the prefab Resources/Effect/<EffectId>, placing it on its owner's
 * position and layer, and registering interface effects with the scene's EffectManager. The
 * instance is found lazily with FindObjectOfType, and Awake overrides it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Creates the effects (the prefab Resources/Effect/&lt;EffectId&gt;) and keeps the interface effects that have
/// to follow the depth of the interface they show over.
/// </summary>
public class EffectManager : MonoBehaviour
{
	private static EffectManager _instance;

	public static EffectManager instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType<EffectManager>();
			return _instance;
		}
	}

	public const string EffectFolder = "Effect/";

	private readonly List<GameObject> uiDepthEffects = new List<GameObject>();

	protected void Awake()
	{
		_instance = this;
	}

	protected void OnDestroy()
	{
		// Only the live instance clears the reference, so destroying a second EffectManager leaves
		// the first one reachable.
		if (_instance == this)
			_instance = null;
	}

	public static GameObject CreateEffect(EffectId effectId, GameObject owner, bool isUIEffect)
	{
		// For ButtonOk the path is "Effect/ButtonOk". A missing prefab returns null and
		// instantiates nothing.
		GameObject prefab = Resources.Load<GameObject>(EffectFolder + effectId);
		if (prefab == null)
			return null;
		GameObject effect = Instantiate(prefab);
		// Instantiate appends "(Clone)"; setting the name restores the bare enum name.
		effect.name = effectId.ToString();
		if (owner != null)
		{
			effect.transform.position = owner.transform.position;
			effect.layer = owner.layer;
		}
		// With no EffectManager in the scene, the effect is still returned but not tracked.
		if (isUIEffect && instance != null)
			instance.AddUIDepthEffect(effect);
		return effect;
	}

	public void AddUIDepthEffect(GameObject effect)
	{
		// Null and already tracked effects are ignored.
		if (effect != null && !uiDepthEffects.Contains(effect))
			uiDepthEffects.Add(effect);
	}

	public void RemoveUIDepthEffect(GameObject effect)
	{
		uiDepthEffects.Remove(effect);
	}
}
