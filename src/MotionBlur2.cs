/*
 * Produces motion blur by accumulation: each frame the current image is drawn into a persistent
 * texture holding earlier frames, and that texture is what the camera shows.
 */
using UnityEngine;

public class MotionBlur2 : ImageEffectBase {
	public float blurAmount;

	public bool extraBlur = true;

	RenderTexture accumTexture;

	void OnDisable () {
		Destroy( accumTexture );
		accumTexture = null;
	}

	// Called by camera to apply image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination) {

		// The buffer is recreated whenever the source size changes, so it always matches the
		// screen; this drops the accumulated trail.
		if (accumTexture == null || accumTexture.width != source.width || accumTexture.height != source.height) {
			Destroy( accumTexture );
			accumTexture = new RenderTexture( source.width, source.height, 0 );
		}

		if ( extraBlur ) {
			// A round trip through a quarter-size temporary buffer softens the accumulated image.
			RenderTexture blurbuffer = RenderTexture.GetTemporary( source.width/4, source.height/4, 0 );
			ImageEffects.Blit (accumTexture, blurbuffer);
			ImageEffects.Blit (blurbuffer, accumTexture);
			RenderTexture.ReleaseTemporary (blurbuffer);
		}
			
		// Clamping first keeps _AccumOrig within 0 to 1; a blurAmount of 0.8 sends 0.2.
		blurAmount = Mathf.Clamp( blurAmount, 0.0f, 1.0f );
			
		material.SetTexture("_AccumTexture", accumTexture);
		material.SetFloat("_AccumOrig", 1.0F-blurAmount);
			
		ImageEffects.RenderDistortion (material, source, accumTexture, 0.0f, new Vector3(0.0f,0.0f,0.0f), 0.0f, 1);
		ImageEffects.Blit (accumTexture, destination);
	}

	/// <summary>
	/// Steps of 0.1 are not clamped here; the next rendered frame clamps them.
	/// </summary>
	void blurUp(){
		blurAmount += .1f;
	}

	void blurDown(){
		blurAmount -= .1f;
	}
}
