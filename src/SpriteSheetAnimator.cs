/*
 * Plays a sprite sheet by moving the main texture offset of a child mesh's material across a
 * slicesX by slicesY grid. The animation repeats over cycles equal parts of duration, then the
 * object is deactivated or destroyed.
 */
using UnityEngine;

public class SpriteSheetAnimator : MonoBehaviour {

	public float duration;
	public int slicesX;
	public int slicesY;
	public int cycles;

	public bool destroyOnFinish;
	public bool deactivateOnFinish;

	float passedTime;
	int frames;
	Material mat;

	int performedCycles;
	float durationPerCycle;

	void OnEnable () {
		passedTime = 0f;
		performedCycles = 0;
		
		mat = GetComponentInChildren<MeshRenderer> ().material;
		mat.mainTextureScale = new Vector2 (1f / slicesX, 1f / slicesY);

		// With cycles at 0, Update's guard fails at once, so the object goes straight to its
		// finish behaviour.
		durationPerCycle = cycles > 0 ? duration / cycles : duration;
	}
	
	void Update () {
		if (cycles > 0 && performedCycles < cycles) {
			ProcessTime ();
			CalculateSprite ();
		} else {
			if (deactivateOnFinish) {
				gameObject.SetActive (false);
			} else if (destroyOnFinish) {
				DestroyImmediate (gameObject);
			}
		}
	}

	void ProcessTime () {
		passedTime += Time.deltaTime;
		if (passedTime > durationPerCycle) {
			performedCycles++;
			passedTime = passedTime % durationPerCycle;
		}
	}

	void CalculateSprite () {
		frames = slicesX * slicesY;
		
		// For example, a 4x2 grid has 8 frames; halfway through a cycle gives index 4, which is
		// column 0, row 1.
		var index = (int)(passedTime / durationPerCycle * frames);
		
		// split into horizontal and vertical index
		mat.mainTextureOffset = new Vector2 (mat.mainTextureScale.x * (index % slicesX), mat.mainTextureScale.y * (index / slicesX));	}
}
