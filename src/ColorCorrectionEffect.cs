/*
 * Post-processing effect that binds the ramp texture to the inherited material on each rendered
 * frame and blits the camera image through it.
 */
using UnityEngine;


[UnityEngine.AddComponentMenu("Image Effects/Color Adjustments/Color Correction (Ramp)")]
[ExecuteInEditMode]
public class ColorCorrectionEffect : ImageEffectBase {
	public Texture textureRamp;
	
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		material.SetTexture ("_RampTex", textureRamp);		
		Graphics.Blit (source, destination, material);
	}
}
