/*
 * Component whose enable and disable callbacks do nothing.
 */
using UnityEngine;

public class TestEnable : MonoBehaviour {

	void OnEnable()
	{
	}

	void OnDisable()
	{
	}
}
