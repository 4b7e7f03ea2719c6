// The engine stand-in's host: what the Unity player does around the scripts. It keeps the scene,
// runs frames of 0.02 s (lifecycle messages, coroutines, Invoke, destroys, scene loads), and takes
// the host's part: scenes and Resources assets registered by name, contacts, keys and touches.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Each frame runs Start for new behaviours, then FixedUpdate once per 0.02 s of scaled time,
	/// Update, due Invoke calls and coroutines, component ticks, end-of-frame coroutines, timed
	/// destroys and finally any pending scene load, in that order. Messages reach scripts by
	/// reflection through FindMethod. Refresh keeps Awake, OnEnable and OnDisable in step with each
	/// object's live state. Unlike Unity's player loop, this loop sends no LateUpdate.
	/// </summary>
	public static class Host
	{
		public const float FrameTime = 0.02f;

		internal class Pending { public MonoBehaviour owner; public string method; public double due; }

		internal class Contact { public Collider a, b; public bool trigger; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<Pending> invokes = new List<Pending>();
		internal static List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		internal static List<Contact> contacts = new List<Contact>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static List<Touch> touches = new List<Touch>();
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static Dictionary<string, GameObject> resources = new Dictionary<string, GameObject>();
		internal static Dictionary<string, string> prefs = new Dictionary<string, string>();
		internal static event Action Ticked;
		internal static event Action Resetting;
		internal static int frame, fixedCount;
		internal static bool loading, inEndOfFrame;
		static string pendingScene;
		static float fixedTime;
		static Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

		public static List<string> Logs = new List<string>();
		public static string SceneName = "";
		public static bool QuitRequested;

		/// <summary>Forgets the whole scene, time, input, prefs, scenes and assets.</summary>
		public static void Reset()
		{
			objects.Clear(); behaviours.Clear(); routines.Clear(); invokes.Clear(); destroyQueue.Clear();
			contacts.Clear(); keys.Clear(); touches.Clear(); scenes.Clear(); resources.Clear(); prefs.Clear();
			Logs.Clear(); Physics.ignored.Clear();
			frame = fixedCount = 0; fixedTime = 0; loading = inEndOfFrame = false; pendingScene = null;
			SceneName = ""; QuitRequested = false;
			Time.time = Time.realTime = 0; Time.timeScale = 1f; Time.deltaTime = FrameTime;
			Random.generator = new System.Random(1);
			if (Resetting != null) Resetting();
		}

		public static void Scene(string name, Action builder) { scenes[name] = builder; }

		public static void Resource(string path, GameObject asset) { resources[path] = asset; }

		/// <summary>An object kept outside the scene, as a prefab or asset is: no messages, not found.</summary>
		public static GameObject Asset(string name) { return new GameObject(name, true); }

		public static void Load(string name)
		{
			if (!scenes.ContainsKey(name))
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.isAsset && !go.kept && !go.destroyed) Kill(go);
			SceneName = name;
			loading = true;
			try { scenes[name](); }
			catch (Exception e) { LogException(e); }
			loading = false;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.isAsset) Refresh(go);
		}

		internal static void LoadLater(string name) { pendingScene = name; }

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames && !QuitRequested; i++) Frame();
		}

		public static void Frame()
		{
			frame++;
			Time.realTime += FrameTime;
			float dt = FrameTime * Time.timeScale;
			Time.time += dt;
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.on && !b.started && !b.destroyed)
				{
					b.started = true;
					Message(b, "Start", null);
				}
			fixedTime += dt;
			while (fixedTime >= FrameTime - 1e-6f)
			{
				fixedTime -= FrameTime;
				fixedCount++;
				Time.deltaTime = FrameTime;
				EachLive("FixedUpdate");
				Resume(c => c.kind == 2 && fixedCount > c.mark);
				foreach (Contact c in contacts.ToArray())
					if (c.a.gameObject.Live && c.b.gameObject.Live && c.a.enabled && c.b.enabled) Notify(c, "Stay");
			}
			Time.deltaTime = dt;
			EachLive("Update");
			foreach (Pending p in invokes.ToArray())
				if (p.due <= Time.time + 1e-6f && invokes.Remove(p)) Message(p.owner, p.method, null);
			Resume(c => (c.kind == 0 && frame > c.mark) || (c.kind == 1 && frame > c.mark && Time.time >= c.until - 1e-5f));
			foreach (GameObject go in LiveObjects().ToArray())
				foreach (Component c in go.components.ToArray())
					if (!c.destroyed) c.Tick();
			if (Ticked != null) Ticked();
			inEndOfFrame = true;
			Resume(c => c.kind == 3 && frame >= c.mark);
			inEndOfFrame = false;
			// Objects destroyed this frame are removed only after end-of-frame coroutines have
			// run, whereas Unity removes them before rendering, so such coroutines still see them
			// here.
			foreach (KeyValuePair<Object, double> d in destroyQueue.ToArray())
				if (d.Value <= Time.time + 1e-6f)
				{
					destroyQueue.Remove(d);
					if (!d.Key.destroyed) Kill(d.Key);
				}
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				Load(name);
			}
		}

		static void EachLive(string message)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.on && b.started && !b.destroyed) Message(b, message, null);
		}

		internal static IEnumerable<GameObject> LiveObjects()
		{
			return objects.Where(go => go.Live);
		}

		// ---- contacts and input, as the host reports them ----

		/// <summary>A contact starts between two objects' first enabled colliders.</summary>
		public static bool Touch(GameObject a, GameObject b)
		{
			Collider ca = FirstCollider(a), cb = FirstCollider(b);
			if (ca == null || cb == null || Physics.Ignored(ca, cb)) return false;
			Contact c = new Contact { a = ca, b = cb, trigger = ca.isTrigger || cb.isTrigger };
			contacts.Add(c);
			Notify(c, "Enter");
			if (!c.trigger)
			{
				// Sent once when the contact starts, whereas Unity sends OnControllerColliderHit
				// from CharacterController.Move each time a move hits something.
				ControllerHit(ca, cb);
				ControllerHit(cb, ca);
			}
			return true;
		}

		/// <summary>A CharacterController running into a solid collider hears of it, moving towards it.</summary>
		static void ControllerHit(Collider controller, Collider other)
		{
			if (!(controller is CharacterController)) return;
			Vector3 towards = other.transform.position - controller.transform.position;
			towards.Normalize();
			Send(controller.gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = other, moveDirection = towards }, true, false);
		}

		public static void Leave(GameObject a, GameObject b)
		{
			foreach (Contact c in contacts.ToArray())
				if ((c.a.gameObject == a && c.b.gameObject == b) || (c.a.gameObject == b && c.b.gameObject == a))
				{
					contacts.Remove(c);
					if (a.Live && b.Live) Notify(c, "Exit");
				}
		}

		static Collider FirstCollider(GameObject go)
		{
			if (!go.Live) return null;
			foreach (Component c in go.components)
				if (c is Collider && ((Collider)c).enabled && !c.destroyed) return (Collider)c;
			return null;
		}

		static void Notify(Contact c, string phase)
		{
			if (c.trigger)
			{
				Send(c.a.gameObject, "OnTrigger" + phase, c.b, true, false);
				Send(c.b.gameObject, "OnTrigger" + phase, c.a, true, false);
			}
			else
			{
				// The contact point is the midpoint of the two transforms, not a point on the
				// colliders as in Unity.
				Vector3 point = (c.a.transform.position + c.b.transform.position) * 0.5f;
				Send(c.a.gameObject, "OnCollision" + phase, new Collision(c.b, point), true, false);
				Send(c.b.gameObject, "OnCollision" + phase, new Collision(c.a, point), true, false);
			}
		}

		public static void SetKeys(params KeyCode[] held)
		{
			keys.Clear();
			keys.UnionWith(held);
		}

		/// <summary>One finger on the screen at this position, or none when null.</summary>
		public static void SetTouch(Vector2? position)
		{
			touches.Clear();
			if (position.HasValue) touches.Add(new Touch { position = position.Value });
		}

		// ---- lifecycle ----

		internal static void Attach(GameObject go, Component c)
		{
			c.owner = go;
			go.components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null) return;
			behaviours.Add(b);
			for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Serialized(f) && f.GetValue(b) == null)
					{
						if (f.FieldType == typeof(string)) f.SetValue(b, "");
						else if (f.FieldType.IsArray) f.SetValue(b, Array.CreateInstance(f.FieldType.GetElementType(), 0));
					}
		}

		static bool Serialized(FieldInfo f)
		{
			return (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && !f.IsNotSerialized;
		}

		/// <summary>Sends Awake, OnEnable and OnDisable as this object and its children become live or not.</summary>
		internal static void Refresh(GameObject go)
		{
			if (loading || go.destroyed) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.destroyed) continue;
				if (go.Live && !b.awoken)
				{
					b.awoken = true;
					Message(b, "Awake", null);
				}
				bool on = go.Live && b.enabledFlag && !b.destroyed;
				if (on && !b.on)
				{
					b.on = true;
					Message(b, "OnEnable", null);
				}
				else if (!on && b.on)
				{
					b.on = false;
					Message(b, "OnDisable", null);
				}
				if (!go.Live) Halt(b);
			}
			foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
		}

		static void Halt(MonoBehaviour b)
		{
			foreach (Coroutine c in routines)
				if (c.owner == b) c.done = true;
			invokes.RemoveAll(p => p.owner == b);
		}

		/// <summary>
		/// Only OnDisable is sent; unlike Unity, no OnDestroy message reaches a destroyed
		/// behaviour.
		/// </summary>
		internal static void Kill(Object o)
		{
			GameObject go = o as GameObject;
			if (go != null)
			{
				go.active = false;
				Refresh(go);
				foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
				foreach (Component c in go.components.ToArray()) Kill(c);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				go.destroyed = true;
				objects.Remove(go);
				return;
			}
			Component component = (Component)o;
			MonoBehaviour b = component as MonoBehaviour;
			if (b != null)
			{
				if (b.on)
				{
					b.on = false;
					Message(b, "OnDisable", null);
				}
				Halt(b);
				behaviours.Remove(b);
			}
			component.destroyed = true;
			component.owner.components.Remove(component);
		}

		// ---- messages ----

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			methodCache[key] = found;
			return found;
		}

		internal static object Invoke(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			return null;
		}

		/// <summary>Calls the named method on one behaviour; a coroutine is started.</summary>
		static bool Message(MonoBehaviour b, string name, object[] args)
		{
			MethodInfo m = FindMethod(b.GetType(), name);
			if (m == null) return false;
			object result = Invoke(b, m, m.GetParameters().Length == 0 ? new object[0] : args ?? new object[] { null });
			if (result is IEnumerator) StartRoutine(b, (IEnumerator)result, null);
			return true;
		}

		/// <summary>SendMessage: every behaviour of the object that has the method, with the value when it takes one.</summary>
		public static void Send(GameObject go, string name, object value, bool hasValue, bool requireReceiver)
		{
			if (!go.Live) return;
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.destroyed) continue;
				MethodInfo m = FindMethod(b.GetType(), name);
				if (m == null) continue;
				ParameterInfo[] ps = m.GetParameters();
				received |= Message(b, name, ps.Length == 1 ? new object[] { Convert(value, ps[0].ParameterType) } : null);
			}
			if (!received && requireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		internal static void LogException(Exception e)
		{
			string where = (e.StackTrace ?? "").Split('\n').FirstOrDefault() ?? "";
			Debug.LogError(e.GetType().Name + ": " + e.Message + " " + where.Trim());
		}

		// ---- coroutines ----

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine c = new Coroutine { owner = owner, name = name, root = routine };
			Step(c);
			if (!c.done) routines.Add(c);
			return c;
		}

		internal static void StopRoutines(MonoBehaviour owner, string name, IEnumerator routine)
		{
			foreach (Coroutine c in routines)
				if (c.owner == owner && (name != null ? c.name == name : c.root == routine)) c.done = true;
		}

		static void Resume(Func<Coroutine, bool> due)
		{
			routines.RemoveAll(c => c.done);
			foreach (Coroutine c in routines.ToArray())
				if (!c.done && due(c)) Step(c);
		}

		static void Step(Coroutine c)
		{
			bool moved;
			try { moved = c.root.MoveNext(); }
			catch (Exception e) { LogException(e); c.done = true; return; }
			if (c.done) return;
			if (!moved) { c.done = true; return; }
			object y = c.root.Current;
			c.mark = frame;
			if (y is WaitForSeconds) { c.kind = 1; c.until = Time.time + ((WaitForSeconds)y).seconds; }
			else if (y is WaitForFixedUpdate) { c.kind = 2; c.mark = fixedCount; }
			else if (y is WaitForEndOfFrame) { c.kind = 3; c.mark = inEndOfFrame ? frame + 1 : frame; }
			else c.kind = 0;
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<KeyValuePair<Component, Component>> copies = new List<KeyValuePair<Component, Component>>();
			bool wasLoading = loading;
			loading = true;
			GameObject copy = CloneTree(source, null, map, copies);
			foreach (KeyValuePair<Component, Component> c in copies) CopyFields(c.Key, c.Value, map);
			copy.name = source.name + "(Clone)";
			loading = wasLoading;
			Refresh(copy);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> copies)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.active = source.active;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			if (parent != null) go.transform.SetParentLocal(parent);
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				Attach(go, nc);
				map[c] = nc;
				copies.Add(new KeyValuePair<Component, Component>(c, nc));
			}
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, go.transform, map, copies);
			return go;
		}

		static void CopyFields(Component source, Component target, Dictionary<Object, Object> map)
		{
			if (source is Behaviour) ((Behaviour)target).enabledFlag = ((Behaviour)source).enabledFlag;
			bool engineType = source.GetType().Assembly == typeof(Host).Assembly;
			for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((engineType && !f.IsNotSerialized && !f.IsInitOnly) || Serialized(f))
						f.SetValue(target, Remap(f.GetValue(source), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if ((object)o != null) return map.ContainsKey(o) ? map[o] : o;
			Array array = value as Array;
			if (array == null) return value;
			Array copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
			return copy;
		}
	}
}
