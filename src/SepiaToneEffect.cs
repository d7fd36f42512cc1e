using UnityEngine;

[AddComponentMenu("Image Effects/Color Adjustments/Sepia Tone")]
[ExecuteInEditMode]
public class SepiaToneEffect : ImageEffectBase  {

	// Called by camera to apply image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination){
		// Passes the whole frame through the shader with no extra parameters.
		Graphics.Blit (source, destination, material);
	}
}
