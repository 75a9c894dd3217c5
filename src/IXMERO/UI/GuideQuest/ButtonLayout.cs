/*
 * Moves a set of buttons 285 units left and 12 up from their recorded local positions while this
 * component is enabled, and returns them when it is disabled. Awake records the positions before
 * the first OnEnable uses them.
 */
using UnityEngine;

namespace IXMERO.UI.GuideQuest {
    public class ButtonLayout : MonoBehaviour {
        public GameObject[] buttonsToOffset;
        /// <summary>
        /// These hold the Awake-time local positions, which every offset is measured from.
        /// </summary>
        Vector3[] initialPositions;
        int buttonXOffset = -285;
        int buttonYOffset = 12;

        void Awake () {
            initialPositions = new Vector3[buttonsToOffset.Length];
            for(int i = 0; i < buttonsToOffset.Length; ++i) {
                initialPositions[i] = buttonsToOffset[i].transform.localPosition;
            }
        }

        void OnEnable () {
            OffsetButtons(true);
        }

        void OnDisable () {
            OffsetButtons(false);
        }

        void OffsetButtons (bool activate) {
            for(int i = 0; i < buttonsToOffset.Length; ++i) {
                var fromPosition = initialPositions[i];
                // Offsets are added to the stored start, never to the current position. For
                // example, (100, 0) becomes (-185, 12), and disabling restores (100, 0). Repeated
                // toggles therefore cannot drift.
                fromPosition.x += activate ? buttonXOffset : 0;
                fromPosition.y += activate ? buttonYOffset : 0;
                buttonsToOffset[i].transform.localPosition = fromPosition;
            }
        }
    }
}
