/*
 * Checks on start whether a LeafSwingController instance has been registered yet.
 */
using UnityEngine;

namespace Dawn.ImageEffects {
    class LeafSwing : MonoBehaviour {
        static bool mAreadyHint = false;
        void Start() {
            if (LeafSwingController.Instance == null) {
            }
        }
    }
}
