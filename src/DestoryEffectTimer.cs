using UnityEngine;

/// <summary>
/// Destroys the effect it is on after its time, so an effect that is not stopped does not stay.
/// </summary>
public class DestoryEffectTimer : MonoBehaviour
{
	/// <summary>Seconds the effect lives.</summary>
	[SerializeField] private float lifeTime = 3f;

	private void Start()
	{
		Destroy(gameObject, lifeTime);
	}
}
