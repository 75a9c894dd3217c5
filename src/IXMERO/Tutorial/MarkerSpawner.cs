/*
 * Creates the tutorial marker prefab as a child of this component's GameObject in Start, centred
 * at the parent's origin, and destroys that child again in OnDestroy.
 */
using UnityEngine;

namespace IXMERO.Tutorial
{
    public class MarkerSpawner : MonoBehaviour
    {
        private GameObject marker;
        public float scale = 1f;

        private void Start()
        {
            marker = ResourceManager.CreateGUIPrefab(TutorialGUIRes.Marker);

            if (marker != null)
            {
                BoxCollider collider = marker.GetComponent<BoxCollider>();
                if (collider != null)
                {
                    // The marker's collider is switched off so the marker takes no part in
                    // collider hit tests.
                    collider.enabled = false;
                }

                marker.transform.parent = gameObject.transform;
                // Setting transform.parent keeps the world scale, so localScale is reset
                // afterwards to match the new parent's scale.
                marker.transform.localScale = Vector3.one;
                marker.transform.localPosition = Vector3.zero;
            }
        }

        private void OnDestroy()
        {
            if (marker != null)
            {
                GameObject.Destroy(marker);
            }
        }
    }
}
