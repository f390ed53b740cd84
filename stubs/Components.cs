// Stand-in for UnityEngine's components and assets (Renderer, Material, Texture, Sprite, Camera,
// colliders, audio, ReflectionProbe). There is no renderer, physics or sound: each keeps what the
// scripts set, for the example to print.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Color color = Color.white;
		readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

		public Material() { }
		public Material(Material source)
		{
			mainTexture = source.mainTexture; mainTextureOffset = source.mainTextureOffset; color = source.color;
			scales = new Dictionary<string, Vector2>(source.scales);
		}

		public void SetTextureScale(string name, Vector2 scale) => scales[name] = scale;
		public Vector2 GetTextureScale(string name) => scales.TryGetValue(name, out var scale) ? scale : new Vector2(1, 1);
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, name = texture.name };
	}

	public class Camera : Component
	{
		Matrix4x4? projection;

		// Until one is set: a 60 degree perspective for the screen's shape, near 0.3 and far 1000, as OpenGL has it.
		public Matrix4x4 projectionMatrix
		{
			get
			{
				if (projection is Matrix4x4 set)
					return set;
				float f = 1 / MathF.Tan(MathF.PI / 6), near = 0.3f, far = 1000;
				var m = new Matrix4x4();
				m[0] = f * Screen.height / Screen.width;
				m[5] = f;
				m[10] = (far + near) / (near - far);
				m[11] = -1;
				m[14] = 2 * far * near / (near - far);
				return m;
			}
			set => projection = value;
		}

		// The inverse of the transform's matrix, with z negated: a camera looks down -z.
		public Matrix4x4 worldToCameraMatrix
		{
			get
			{
				var rotation = transform.rotation;
				var axes = new[] { rotation * new Vector3(1, 0, 0), rotation * Vector3.up, -(rotation * new Vector3(0, 0, 1)) };
				var m = new Matrix4x4();
				for (int row = 0; row < 3; row++)
				{
					m[row] = axes[row].x; m[row + 4] = axes[row].y; m[row + 8] = axes[row].z;
					m[row + 12] = -Vector3.Dot(axes[row], transform.position);
				}
				m[15] = 1;
				return m;
			}
		}
	}

	public class Collider : Component { }
	public class MeshCollider : Collider { }

	// There is no physics: the example says whether it is on the ground and how fast it goes.
	public class CharacterController : Collider
	{
		public bool isGrounded;
		public Vector3 velocity;
	}

	public class AudioClip : Object { }

	public static class AudioListener
	{
		public static float volume = 1;
	}

	// Keeps the names of what it played, and "Stop", for the example to print.
	public class AudioSource : Component
	{
		public AudioClip clip;
		public float pitch = 1, volume = 1;
		public bool ignoreListenerVolume;
		public readonly List<string> played = new List<string>();

		public void Play() => played.Add(clip.name);
		public void PlayOneShot(AudioClip clip) => played.Add(clip.name);
		public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add(clip.name);
		public void Stop() => played.Add("Stop");
	}

	public class ReflectionProbe : Component
	{
		public int RenderProbe() => 0;
	}
}
