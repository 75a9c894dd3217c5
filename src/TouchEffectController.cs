/*
 * Throttles touch feedback. HandleInput plays a button effect only for transforms that carry a
 * UIButton, and only when more than gapTime seconds have passed since the last accepted touch. The
 * effect runs through a singleton that is found or created when first needed.
 */
using UnityEngine;

// 갭차이 0.2초 후 다음 이펙트 가능.
// 텀 차이는 상수로 뺌
public class TouchEffectController : MonoBehaviour
{
	private static float gapTime = 0.2f;
	private static float preEffectTime = 0;
	private static TouchEffectController _instance;
	
	public static TouchEffectController instance
	{
		get
		{
			// An existing component in the scene is used first; otherwise a new one is created
			// under GameApp's transform.
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(TouchEffectController)) as TouchEffectController;
				if (_instance == null)
				{
					GameObject contronllerObject = new GameObject ("TouchEffectController");
					_instance = contronllerObject.AddComponent<TouchEffectController> ();
					contronllerObject.transform.parent = GameApp.instance.transform;
				}
			}
			return _instance;
		}
	}
	
	public static void HandleInput(Transform transform, Vector3 position)
	{
		if (Time.time - preEffectTime > gapTime)
		{
			// The timestamp is updated before the UIButton check, so a touch on an object without
			// a button also starts the 0.2-second wait.
			preEffectTime = Time.time;
			if (transform.GetComponent<UIButton> () != null) {
				instance.ButtonEffect (transform, position);
			}
		}
	}

	public void ButtonEffect(Transform transform, Vector3 position)
	{
		//참조로쓰일 pos값 제외
		Vector3 ParticlePosition = position;
		// Places the particle 0.5 units below the touched transform's z while keeping the touch's
		// x and y.
		ParticlePosition.z = transform.position.z + -0.5f;			
		
		if(GUIManager.instance != null)	
		{
			GUIManager.instance.touchEffectManager.PlayEffect(EffectId.ButtonOk, transform.gameObject, ParticlePosition );
		}
	}
}
