/*
 * Holds a game object's transform, the Animator and Renderer that TransformUtil finds on it or its
 * children, and the shader the renderer's material had when the cache was built.
 */
using UnityEngine;

public class CacheModel {
    public Transform transform = null;
    public GameObject gameObject = null;
    public Animator animator = null;
    public Renderer renderer = null;
    public Shader beginShader;
    public CacheModel(GameObject go){
		gameObject = go;
        transform = go.transform;
        animator = TransformUtil.getComponentInChildAndSelfRevert<Animator>(go.transform);
		renderer = TransformUtil.getComponentInChildAndSelfRevert<Renderer> (go.transform);
		if (renderer != null && renderer.material != null) {
			beginShader = renderer.material.shader;
		}
    }
}
