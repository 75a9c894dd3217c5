// Stand-in for the Unity engine's rendering, animation and physics components: they keep their state
// (materials, the clip playing, the particle speed, the collider switch); nothing is drawn or simulated.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material _material;
        public Material sharedMaterial;
        public Material[] sharedMaterials = new Material[0];
        /// <summary>This renderer's own copy of its shared material, made on first use as in Unity.</summary>
        public Material material
        {
            get { if (_material == null && sharedMaterial != null) _material = new Material(sharedMaterial); return _material; }
            set { _material = value; }
        }
    }
    public class MeshRenderer : Renderer { }

    public class Collider : Component { public bool enabled = true; }
    public class BoxCollider : Collider { }

    public class AnimationState
    {
        public string name;
    }

    /// <summary>The legacy animation component: its clips by name and the one playing.</summary>
    public class Animation : Behaviour, IEnumerable
    {
        public List<AnimationState> states = new List<AnimationState>();
        public string clip;
        string playing;
        public bool IsPlaying(string name) { return playing == name; }
        public bool Play() { return Play(clip ?? states.Select(s => s.name).FirstOrDefault()); }
        public bool Play(string name)
        {
            if (name == null) return false;
            if (!states.Any(s => s.name == name)) states.Add(new AnimationState { name = name });
            playing = name;
            return true;
        }
        public void Stop() { playing = null; }
        public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
    }

    public class ParticleSystem : Component
    {
        public float playbackSpeed = 1f;
        public float time;
        public void Simulate(float t, bool withChildren, bool restart)
        {
            time = restart ? t : time + t;
            if (withChildren)
                foreach (var child in GetComponentsInChildren<ParticleSystem>(true)) if (child != this) child.Simulate(t, false, restart);
        }
    }
}
