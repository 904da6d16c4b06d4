// Stand-in for Unity's engine rendering and audio parts: Renderer, MeshRenderer, SpriteRenderer, TextMesh, GUITexture, ParticleSystem, AudioSource (state only, nothing is drawn or heard).
namespace UnityEngine
{
	public class Renderer : Component
	{
		internal Material shared = new Material();
		internal bool instanced;
		public bool enabled = true;
		public Material material
		{
			get
			{
				if (!instanced && shared != null) { shared = new Material(shared); instanced = true; }
				return shared;
			}
			set { shared = value; instanced = true; }
		}
		public Material sharedMaterial { get { return shared; } set { shared = value; instanced = false; } }
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public bool loop = true;
		public float duration = 5;
		readonly float born = Time.time;
		public bool isPlaying { get { return enableEmission; } }
		public bool IsAlive() { return IsAlive(true); }
		// A one-shot system (loop off) is dead once its duration has passed since it was made.
		public bool IsAlive(bool withChildren) { return enableEmission && (loop || Time.time < born + duration); }
		public void Play() { enableEmission = true; }
		public void Stop() { enableEmission = false; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// In this stub, isPlaying stays true until Pause or Stop, even with no clip. In Unity it
		/// turns false once the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
	}
}
