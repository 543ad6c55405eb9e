// Small replacement for the image-effect helpers that the two effects derive from and call. It hands
// the values to the material; the renderer is not rebuilt, so nothing is drawn.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour {
	public Material material = new Material();
}

public class ImageEffects {
	public static void Blit(RenderTexture source, RenderTexture dest){
	}

	// angle is in degrees and reaches the shader in radians; both effects pass 1 last, unused here.
	public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector3 center, float radius, int unused){
		material.SetFloat("_Angle", angle * Mathf.Deg2Rad);
		material.SetVector("_Center", center);
		material.SetFloat("_Radius", radius);
		Blit(source, destination);
	}
}
