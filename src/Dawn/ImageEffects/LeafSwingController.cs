/*
 * Feeds leaf-swing wind settings to all shaders as globals: Awake stores this component as
 * Instance, and Start pushes them once, so later field edits need another UpdateShaderValue call.
 */
using UnityEngine;

namespace Dawn.ImageEffects {
    class LeafSwingController : MonoBehaviour {
        public static LeafSwingController Instance = null;
        public float WingStrength = 0.1f;
        public float TimeScale = 1f;
        public float WaveSize = 2f;
        public Vector4 WingDirection {
            get {
                // Forward axis scaled by WingStrength, with w fixed at 1; forward (0,0,1) at the
                // default strength gives (0,0,0.1,1).
                return new Vector4(transform.forward.x * WingStrength, transform.forward.y * WingStrength, transform.forward.z * WingStrength, 1);
            }
        }

        void Awake() {	
            Instance = this;
        }
        void Start() {
            UpdateShaderValue();
        }
        public void UpdateShaderValue() {
            //以下代码仅仅适用于只需要全局一个特效的情况
            Vector4 dir = WingDirection;
            Shader.SetGlobalVector("_WingDirection", dir);
            Shader.SetGlobalFloat("_WingTimeScale", TimeScale);
            Shader.SetGlobalFloat("_WaveSize", WaveSize);
        }
    }
}
