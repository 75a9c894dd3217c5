/*
 * Walks every renderer under this object, inactive ones included, and reassigns each material's
 * shader to the one Shader.Find returns for its current name, logging an error for any empty
 * material slot.
 */
using UnityEngine;

public class AssetBundleShaderRestore : MonoBehaviour {

	public void RestoreShaders() {
		Renderer[] renderers = this.transform.GetComponentsInChildren<Renderer>(true);
		for (int ci = 0; ci < renderers.Length; ci++) {
			if(renderers[ci].sharedMaterials == null) continue;
			for (int mi = 0; mi < renderers[ci].sharedMaterials.Length; mi++) {


				if(renderers[ci].sharedMaterials[mi] != null)
				{
					string shaderName = renderers[ci].sharedMaterials[mi].shader.name;
					// Because the lookup goes by name, the material ends up with whichever shader
					// the running player has registered under that name.
					renderers[ci].sharedMaterials[mi].shader = Shader.Find(shaderName);
				}
				else // 못찾은 셰이더가 있음.
				{
					string err = string.Format("Not Found Shader in list:{0} , renderer : {1} , materialIndex : {2}",this.name, renderers[ci], mi);
					Debug.LogError(err);
				}
			}	
		}
		renderers = null;
	}
}
