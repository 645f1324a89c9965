// Plain stand-in of the Unity engine: built-in components (renderers, camera, audio, particles)
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		Material own;

		// As in Unity, the first read makes this renderer its own copy of the shared material.
		public Material material
		{
			get {
				if (own == null || own != sharedMaterial) {
					own = sharedMaterial ? (Material)Instantiate(sharedMaterial) : new Material();
					own.name = (sharedMaterial ? sharedMaterial.name : "Default") + " (Instance)";
					sharedMaterial = own;
				}
				return own;
			}
			set { sharedMaterial = value; }
		}
		internal override void Attach(GameObject g) { base.Attach(g); own = null; }
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		public Color startColor, endColor;
		public float startWidth, endWidth;
		public Vector3[] positions = new Vector3[0];

		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetVertexCount(int count) { Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	/// <summary>
	/// Camera and the Projector below are empty here: nothing is rendered or projected, while
	/// Unity's draw the scene and cast their material.
	/// </summary>
	public class Camera : Behaviour { }

	public class Projector : Behaviour { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		bool playing;
		float startTime;

		public void Play() { playing = true; startTime = Time.time; }
		public void Stop() { playing = false; }
		public bool isPlaying { get { return playing && clip && clip.length > 0 && (loop || Time.time - startTime < clip.length); } }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minEmission, maxEmission;
		public Vector3 localVelocity;
	}

	public class ParticleAnimator : Component
	{
		public Color[] colorAnimation = new Color[5];
	}
}
