/*
 * Pairs a renderer with a stored shader; callers fill both fields.
 */
using UnityEngine;

public class RendInfo {
	public Renderer rd;
	public Shader beginShader;
    public RendInfo(){

    }
}
