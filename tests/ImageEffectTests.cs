/*
 * Runs one frame of the "game" level and reads the blits the main camera records, checking the
 * order of the five effects, their shader names and the properties each one sets, and that an
 * effect with no shader, or with image effects unsupported, turns itself off and adds no blit.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ImageEffectTests {
	/// <summary>
	/// Enables the main camera before the frame so that its effects blit through it.
	/// </summary>
	static Camera MainCamera() {
		var cam = Play.Get<Camera>("Main Camera");
		cam.enabled = true;
		return cam;
	}

	[Fact]
	public void EachEffectBlitsThroughItsShaderWithItsProperties() {
		Play.Level("game");
		Play.Get<GrayscaleEffect>("Main Camera").rampOffset = 0.25f;
		var blits = MainCamera().blits;
		Engine.Frame();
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
		Play.Level("game");
		Play.Get<GrayscaleEffect>("Main Camera").shader = null;
		var cam = MainCamera();
		Engine.Frame();
		Assert.False(Play.Get<GrayscaleEffect>("Main Camera").enabled);
		// With Grayscale off, the other four blits remain.
		Assert.Equal(4, cam.blits.Count);

		Play.Level("game");
		SystemInfo.supportsImageEffects = false;
		cam = MainCamera();
		Engine.Frame();
		Assert.Empty(cam.blits);
		Assert.False(Play.Get<SepiaToneEffect>("Main Camera").enabled);
	}
}
