/*
 * Advances the attached particle system, children included, by unscaled frame time every frame, so
 * it keeps playing whatever Time.timeScale is set to.
 */
using UnityEngine;

public class UnscaledTimeParticle : MonoBehaviour
{
    ParticleSystem particles;

    private void Awake()
    {
        particles = GetComponent<ParticleSystem>();
    }

    private void Update()
    {
        particles.Simulate(Time.unscaledDeltaTime, true, false);
    }
}
