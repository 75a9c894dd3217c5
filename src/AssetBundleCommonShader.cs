/*
 * Holds Inspector-assigned arrays of shaders and GameObjects without acting on them.
 */
using UnityEngine;

public class AssetBundleCommonShader : MonoBehaviour {

	public Shader[] list;
	public GameObject[] commonMaterialGO;

	void Start () {
	
	}

	
}
