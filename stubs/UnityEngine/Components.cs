// Stand-in for the Unity engine's built-in components. No rendering, sound or particle
// simulation: they keep what the scripts set. Physics bodies are not simulated either: they keep
// the velocity the code gives them (an impulse adds to it).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Mesh : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Material() { }
		public Material(Material source)
		{
			objectName = source.objectName;
			color = source.color;
			mainTexture = source.mainTexture;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial = new Material();
		/// <summary>
		/// Unlike Unity, where reading material gives this renderer its own copy of the shared
		/// material, this stub returns sharedMaterial itself, so a color set through it reaches
		/// every renderer sharing that material.
		/// </summary>
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class TrailRenderer : Renderer
	{
		public float time;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Material material = new Material();
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class AudioSource : Behaviour
	{
		float sourceVolume = 1f;
		public bool isPlaying { get; private set; }
		public float volume { get { return sourceVolume; } set { sourceVolume = Mathf.Clamp01(value); } }
		/// <summary>
		/// Once played, isPlaying stays true here until Stop is called, whereas in Unity it turns
		/// false by itself when a non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationState
	{
		public float time;
		public float speed = 1f;
		public float length;
	}

	/// <summary>No clips ship, so nothing is ever playing.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public bool isPlaying { get { return false; } }
		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState state)) states[name] = state = new AnimationState();
				return state;
			}
		}
		public bool Play() { return false; }
		public bool Play(string animation) { return false; }
		public bool Play(string animation, PlayMode mode) { return false; }
		public void Stop() { }
		public void Stop(string name) { }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public int particleCount { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// Particles never expire in this stub, so particleCount only grows; in Unity emitted
		/// particles die at the end of their lifetime.
		/// </summary>
		public void Emit(int count) { particleCount += count; }
	}

	public class ParticleEmitter : Component
	{
		public int particleCount { get; private set; }
		public void Emit(int count) { particleCount += count; }
	}

	public class ConstantForce : Behaviour { }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezeRotation = 112,
	}

	public enum ForceMode { Force = 0, Impulse = 1 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		/// <summary>With a mass of 1, an impulse adds to the velocity; a force acts over one frame.</summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity += mode == ForceMode.Impulse ? force : force * Time.deltaTime;
		}
		public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }
	}

	/// <summary>A box around its transform: the position, sized by the scale.</summary>
	public class Collider : Component
	{
		public bool enabled = true;

		// Slab test of the ray against the box; the distance along the ray, or -1 for a miss.
		internal float Hit(Ray ray)
		{
			Vector3 c = transform.position, s = transform.localScale;
			float near = 0f, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { c.x - Math.Abs(s.x) / 2, c.y - Math.Abs(s.y) / 2, c.z - Math.Abs(s.z) / 2 };
			float[] hi = { c.x + Math.Abs(s.x) / 2, c.y + Math.Abs(s.y) / 2, c.z + Math.Abs(s.z) / 2 };
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return -1f;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return -1f;
			}
			return near;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>The camera tagged MainCamera.</summary>
		public static Camera mainCamera
		{
			get
			{
				foreach (GameObject go in Engine.scene)
					if (!go.destroyed && go.tag == "MainCamera" && go.Find(typeof(Camera)) is Camera camera) return camera;
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (position.x / Screen.width * 2f - 1f) * orthographicSize * aspect,
				eye.y + (position.y / Screen.height * 2f - 1f) * orthographicSize, eye.z + position.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 point = ScreenToWorldPoint(position);
			return new Ray(new Vector3(point.x, point.y, transform.position.z), Vector3.forward);
		}
	}
}
