// Small working replacements for the engine's standard assets that the game uses: the distortion helper
// of the image effects, and SmoothFollow.
using UnityEngine;

public static class ImageEffects {
	// Sets the angle, centre and radius on the material and blits through it.
	public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius) {
		material.SetFloat("_Angle", angle);
		material.SetVector("_CenterRadius", new Vector4(center.x, center.y, radius.x, radius.y));
		Graphics.Blit(source, destination, material);
	}
}

// Eases its camera to a point behind and above its target while enabled.
public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance = 10, height = 5, damping = 3;

	void LateUpdate() {
		if (!target) return;
		Vector3 goal = target.position + new Vector3(0, height, -distance), p = transform.position;
		float t = damping * Time.deltaTime;
		transform.position = new Vector3(Mathf.Lerp(p.x, goal.x, t), Mathf.Lerp(p.y, goal.y, t), Mathf.Lerp(p.z, goal.z, t));
	}
}
