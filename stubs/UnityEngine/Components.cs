/*
 * Stand-in for the Unity 4 engine (UnityEngine): the engine's components and assets that the
 * scripts use. They keep their state for the host to show; nothing is rendered, simulated or heard.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public static class Resources
	{
		// The art is not part of these sources: a blank texture named by its path.
		public static Object Load(string path)
		{
			Texture2D texture = new Texture2D();
			texture.name = path;
			return texture;
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}

	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2
	}

	public class Animation : Behaviour
	{
		public WrapMode wrapMode;

		// The clip now playing.
		public string clip;

		public void Play(string animation)
		{
			clip = animation;
		}

		public void CrossFade(string animation)
		{
			clip = animation;
		}
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool loop;

		public bool playOnAwake = true;

		private float playedAt = -1f;

		public bool isPlaying
		{
			get
			{
				return playedAt >= 0f && clip != null && (loop || PlayerLoop.time < playedAt + clip.length);
			}
		}

		public void Play()
		{
			playedAt = PlayerLoop.time;
		}

		public void Stop()
		{
			playedAt = -1f;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Debug.Log("PlayClipAtPoint: " + (clip == null ? "null" : clip.name));
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Camera : Behaviour
	{
		public int cullingMask = -1;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in PlayerLoop.objects)
				{
					Camera camera = go.GetComponent<Camera>();
					if (camera != null && camera.enabled && go.tag == "MainCamera")
					{
						return camera;
					}
				}
				return null;
			}
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;

		public Vector3 velocity;
	}

	public class Collider : Component
	{
		public Rigidbody attachedRigidbody
		{
			get
			{
				return GetComponent<Rigidbody>();
			}
		}
	}

	public class ControllerColliderHit
	{
		public Collider collider;

		public Vector3 moveDirection;

		public GameObject gameObject
		{
			get
			{
				return collider.gameObject;
			}
		}
	}
}
