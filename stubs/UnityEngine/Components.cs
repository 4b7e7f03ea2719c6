// Stand-in for the Unity engine (UnityEngine.dll): the built-in components. They hold their values;
// nothing is drawn, heard or simulated, but a CharacterController moves its transform and a
// NavMeshAgent walks straight to its destination.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Camera.main searches live objects tagged MainCamera for the first one with an enabled
	/// Camera.
	/// </summary>
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		/// <summary>
		/// Returns the point unchanged, whereas Unity projects it through the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class BoxCollider : Collider { }

	public class CharacterController : Collider
	{
		public Vector3 center;

		public void Move(Vector3 motion)
		{
			// Adds the motion with no collision test, unlike Unity's CharacterController.
			if (enabled) transform.position = transform.position + motion;
		}
	}

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64 }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;
		public RigidbodyConstraints constraints;

		/// <summary>
		/// Changes velocity at once and ignores mass, where Unity applies the force at the next
		/// physics step; nothing in this stub moves the transform by velocity.
		/// </summary>
		public void AddForce(Vector3 force) { velocity = velocity + force * Host.FrameTime; }

		public void WakeUp() { }
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;

		internal Collision(Collider other, Vector3 point)
		{
			collider = other;
			contacts = new ContactPoint[] { new ContactPoint { point = point } };
		}

		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class ControllerColliderHit
	{
		public Collider collider;
		public Vector3 moveDirection;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		[NonSerialized] internal bool playing;
		[NonSerialized] internal List<AudioClip> oneShots = new List<AudioClip>();

		public bool isPlaying { get { return playing; } }

		/// <summary>
		/// Only sets a flag; unlike Unity, isPlaying does not clear when a clip ends.
		/// </summary>
		public void Play() { playing = true; }

		public void Stop() { playing = false; }

		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = new Color(1, 1, 1, 1);
		public int fontSize;
	}

	public class Material : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class Light : Behaviour { }

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		[NonSerialized] internal int emitted;
	}

	/// <summary>A straight curve from 0 to 1.</summary>
	public class AnimationCurve
	{
		public float Evaluate(float time) { return Math.Clamp(time, 0f, 1f); }
	}

	public class Animator : Behaviour
	{
		[NonSerialized] internal Dictionary<string, object> parameters = new Dictionary<string, object>();
		[NonSerialized] internal List<string> triggers = new List<string>();

		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) ? (float)v : 0f; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetTrigger(string name) { triggers.Add(name); }
	}

	public class NavMeshAgent : Behaviour
	{
		const float Speed = 3.5f;
		Vector3 target;
		bool hasPath;

		public Vector3 destination
		{
			get { return target; }
			set { target = value; hasPath = true; }
		}

		public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, target) : 0f; } }

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		internal override void Tick()
		{
			if (!enabled || !hasPath) return;
			Vector3 d = target - transform.position;
			float step = Speed * Time.deltaTime;
			transform.position = d.magnitude <= step ? target : transform.position + d * (step / d.magnitude);
		}
	}
}
