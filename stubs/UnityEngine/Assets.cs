// Plain stand-in of the Unity engine: assets (textures, clips, materials)
namespace UnityEngine
{
	public class Texture : Object
	{
		/// <summary>
		/// Each texture is 64x64 here, unlike Unity's real image size.
		/// </summary>
		public int width = 64, height = 64;
	}

	public class Texture2D : Texture { }

	public class RenderTexture : Texture { }

	public class AudioClip : Object
	{
		public float length;
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;

		public bool HasProperty(string propertyName) { return propertyName == "_Color" || propertyName == "_MainTex"; }
		public void SetTexture(string propertyName, Texture texture) { if (propertyName == "_MainTex") mainTexture = texture; }
	}
}
