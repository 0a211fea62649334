/*
 * Exposes three public Shader fields for assignment in the Inspector.
 */
using UnityEngine;

public class ShaderLoader : MonoBehaviour {
	public Shader shaderCMB;
	public Shader shaderMBC;
	public Shader cmdx11;
}
