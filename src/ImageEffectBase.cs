/*
 * Base for camera image effects. Start turns the component off if image effects or the assigned
 * shader are unsupported. The material property builds one hidden material from the shader the
 * first time it is read.
 */
using UnityEngine;

//	This script needs to be attached to all image effects

[AddComponentMenu("")]
[RequireComponent(typeof(Camera))]
public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	
	private Material m_Material;

	protected virtual void Start ()
	{
		if( !SystemInfo.supportsImageEffects ) {
			enabled = false;
			return;
		}
		if (shader == null || !shader.isSupported)
			enabled = false;
	}

	protected Material material {
		get {
			if( m_Material == null ) {
				m_Material = new Material(shader);
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}
			return m_Material;
		}
	}

	/// <summary>
	/// Destroying the material makes m_Material compare equal to null, so the getter builds a new
	/// one after the component is re-enabled.
	/// </summary>
	protected virtual void OnDisable () {
		if (m_Material)
			DestroyImmediate(m_Material);
	}
}
