using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ImageEffectTests {
	static GameObject Camera(bool supported, Shader grayShader) {
		Engine.scene.Clear();
		SystemInfo.supportsImageEffects = supported;
		var cam = new GameObject("Main Camera");
		cam.AddComponent<Camera>();
		cam.AddComponent<SepiaToneEffect>().shader = new Shader { name = "Sepia" };
		var ramp = new Texture { name = "ramp" };
		cam.AddComponent<ColorCorrectionEffect>().shader = new Shader { name = "ColorRamp" };
		cam.GetComponent<ColorCorrectionEffect>().textureRamp = ramp;
		var gray = cam.AddComponent<GrayscaleEffect>();
		gray.shader = grayShader;
		gray.textureRamp = ramp;
		gray.rampOffset = 0.25f;
		cam.AddComponent<TwirlEffect>().shader = new Shader { name = "Twirl" };
		cam.AddComponent<VortexEffect>().shader = new Shader { name = "Vortex" };
		return cam;
	}

	[Fact]
	public void EachEffectBlitsThroughItsShaderWithItsProperties() {
		var cam = Camera(true, new Shader { name = "Grayscale" });
		Engine.Frame();
		var blits = cam.camera.blits;
		Assert.Equal(new[] { "Sepia", "ColorRamp", "Grayscale", "Twirl", "Vortex" }, blits.Select(b => b.material.shader.name));
		Assert.Equal("ramp", blits[1].properties["_RampTex"].ToString());
		Assert.Equal(0.25f, blits[2].properties["_RampOffset"]);
		Assert.Equal(50f, blits[3].properties["_Angle"]);
		var vortex = (Vector4)blits[4].properties["_CenterRadius"];
		Assert.Equal(new[] { 0.5f, 0.5f, 0.4f, 0.4f }, new[] { vortex.x, vortex.y, vortex.z, vortex.w });
		Assert.Equal(0.3f, ((Vector4)blits[3].properties["_CenterRadius"]).z);
	}

	[Fact]
	public void AnEffectTurnsItselfOffWithoutShaderOrSupport() {
		var cam = Camera(true, null);
		Engine.Frame();
		Assert.False(cam.GetComponent<GrayscaleEffect>().enabled);
		Assert.Equal(4, cam.camera.blits.Count);

		cam = Camera(false, new Shader { name = "Grayscale" });
		Engine.Frame();
		Assert.Empty(cam.camera.blits);
		Assert.False(cam.GetComponent<SepiaToneEffect>().enabled);
		SystemInfo.supportsImageEffects = true;
	}
}
