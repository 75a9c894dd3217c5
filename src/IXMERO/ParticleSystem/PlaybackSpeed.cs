/*
 * Applies one playback speed to every particle system on this object and its children, inactive
 * ones included, once in Awake; e.g. 0.5 runs them at half speed, and later changes to the field
 * have no effect.
 */
using UnityEngine;

namespace IXMERO.ParticleSystem
{
    public class PlaybackSpeed : MonoBehaviour
    {
        public float playbackSpeed = 1;

        void Awake()
        {
            UnityEngine.ParticleSystem[] particles = GetComponentsInChildren<UnityEngine.ParticleSystem>(true);
            foreach (UnityEngine.ParticleSystem particle in particles)
            {
                particle.playbackSpeed = playbackSpeed;
            }
        }
    }
}
