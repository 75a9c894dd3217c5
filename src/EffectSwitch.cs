/*
 * Adds its GameObject to EffectManager at Start and removes it when destroyed.
 */
using UnityEngine;

public class EffectSwitch : MonoBehaviour 
{
	void Start () 
	{
		EffectManager.instance.AddUIDepthEffect(gameObject);
	}

	void OnDestroy()
	{
		if(EffectManager.instance != null)
		{
			EffectManager.instance.RemoveUIDepthEffect(gameObject);
		}
	}
}
