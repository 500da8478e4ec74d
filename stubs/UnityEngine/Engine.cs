// Stand-in for the Unity player loop: the driver the player and tests use — scenes, frames, mouse and keyboard, prefabs,
// and the engine's own bookkeeping (object lists, lifecycle calls by reflection, coroutines, triggers, Instantiate, Destroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		const int Seed = 12345;

		sealed class SceneEntry
		{
			public string name;
			public int buildIndex;
			public Action build;
		}

		static readonly List<SceneEntry> scenes = new List<SceneEntry>();

		// Every GameObject and component not yet destroyed (templates too), in creation order.
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> pendingDestroys = new List<Object>();
		static List<(Collider, Collider)> touching = new List<(Collider, Collider)>();
		// While a scene builds: its behaviours, awoken once it is built; null otherwise.
		static List<MonoBehaviour> builtBehaviours;
		static Action pendingLoad;

		internal static long frame;
		internal static double time;
		internal static double levelLoadTime;
		/// <summary>
		/// The seed is fixed and Reset restores it, unlike Unity, whose random state starts from a
		/// different seed each run.
		/// </summary>
		internal static System.Random random = new System.Random(Seed);

		internal static Vector3 mousePosition;
		internal static bool mouseHeld;
		internal static bool mouseDown;
		internal static bool mouseUp;
		static bool pressPending;
		static bool releasePending;
		internal static string typed = "";
		internal static Touch? touch;
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		static string prefsPath;

		public static Action<string> Output = Console.WriteLine;

		// ---- the driver API ----

		public static void RegisterScene(string name, int buildIndex, Action build)
		{
			scenes.RemoveAll(s => s.name == name || s.buildIndex == buildIndex);
			scenes.Add(new SceneEntry { name = name, buildIndex = buildIndex, build = build });
		}

		public static void LoadLevel(string name)
		{
			SceneEntry scene = scenes.FirstOrDefault(s => s.name == name);
			if (scene == null)
				Write("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
			else
				Load(scene);
		}

		public static void LoadLevel(int buildIndex)
		{
			SceneEntry scene = scenes.FirstOrDefault(s => s.buildIndex == buildIndex);
			if (scene == null)
				Write("Level '' (" + buildIndex + ") couldn't be loaded because it has not been added to the build settings.");
			else
				Load(scene);
		}

		public static void Step()
		{
			frame++;
			// Time advances a fixed 1/30 s per frame, unlike Unity, where it follows the real
			// clock.
			time = frame / 30.0;
			mouseDown = pressPending;
			mouseUp = releasePending;
			pressPending = false;
			releasePending = false;

			bool startedAny = true;
			while (startedAny)
			{
				startedAny = false;
				foreach (MonoBehaviour mb in Behaviours())
				{
					if (!mb.started && Runs(mb))
					{
						mb.started = true;
						startedAny = true;
						Call(mb, "Start");
					}
				}
			}
			Triggers();
			CallStarted("Update");
			RunCoroutines();
			CallStarted("LateUpdate");
			CallStarted("OnGUI");

			Object[] doomed = pendingDestroys.ToArray();
			pendingDestroys.Clear();
			foreach (Object o in doomed)
				DestroyNow(o);
			RemoveDestroyed();

			Action load = pendingLoad;
			pendingLoad = null;
			if (load != null)
				load();
		}

		static void CallStarted(string method)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && Runs(mb))
					Call(mb, method);
		}

		public static void Run(float seconds)
		{
			long frames = (long)Math.Ceiling(seconds * 30.0 - 1e-4);
			for (long i = 0; i < frames; i++)
				Step();
		}

		public static void Reset()
		{
			foreach (GameObject go in objects)
				go.destroyed = true;
			foreach (Component c in components)
				c.destroyed = true;
			objects.Clear();
			components.Clear();
			coroutines.Clear();
			pendingDestroys.Clear();
			touching = new List<(Collider, Collider)>();
			builtBehaviours = null;
			pendingLoad = null;
			frame = 0;
			time = 0;
			levelLoadTime = 0;
			random = new System.Random(Seed);
			mousePosition = Vector3.zero;
			mouseHeld = mouseDown = mouseUp = pressPending = releasePending = false;
			typed = "";
			touch = null;
			axes.Clear();
			Screen.width = Screen.DefaultWidth;
			Screen.height = Screen.DefaultHeight;
			Screen.dpi = Screen.DefaultDpi;
			Application.loadedLevelName = "";
		}

		public static string PrefsPath
		{
			get { return prefsPath; }
			set
			{
				prefsPath = value;
				PlayerPrefs.Load(value);
			}
		}

		public static GameObject CreatePrefab(string name)
		{
			GameObject go = new GameObject(name);
			go.isPrefab = true;
			return go;
		}

		public static void SetMouse(Vector3 screenPosition, bool held)
		{
			mousePosition = screenPosition;
			if (held && !mouseHeld)
				pressPending = true;
			if (!held && mouseHeld)
				releasePending = true;
			mouseHeld = held;
		}

		/// <summary>One finger on the screen from the next Step on, until ClearTouch.</summary>
		public static void SetTouch(TouchPhase phase, Vector2 position, Vector2 deltaPosition)
		{
			touch = new Touch { phase = phase, position = position, deltaPosition = deltaPosition, deltaTime = Time.deltaTime };
		}

		public static void ClearTouch()
		{
			touch = null;
		}

		/// <summary>Input.GetAxis(axisName) reads value from now on.</summary>
		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		public static void Type(string text)
		{
			typed += text;
		}

		public static GameObject Find(string nameOrPath)
		{
			return FindObject(nameOrPath, false);
		}

		public static IEnumerable<GameObject> Objects
		{
			get { return objects.Where(InScene).ToArray(); }
		}

		// ---- engine internals ----

		internal static void Write(string line)
		{
			if (Output != null)
				Output(line);
		}

		internal static void RequestLoad(Action load)
		{
			pendingLoad = load;
		}

		static void Load(SceneEntry scene)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parentTransform == null && !go.isPrefab && !go.keptOnLoad)
					DestroyTree(go);
			RemoveDestroyed();
			Application.loadedLevelName = scene.name;
			levelLoadTime = time;
			builtBehaviours = new List<MonoBehaviour>();
			List<MonoBehaviour> built = builtBehaviours;
			try
			{
				scene.build();
			}
			finally
			{
				builtBehaviours = null;
			}
			foreach (MonoBehaviour mb in built)
				AwakeIfReady(mb);
			Write("load " + scene.name);
		}

		internal static bool IsTemplate(GameObject go)
		{
			return go.transform.root.gameObject.isPrefab;
		}

		// Exists in the scene (not destroyed, not a template); active or not, maybe pending destruction.
		internal static bool InScene(GameObject go)
		{
			return !go.destroyed && !IsTemplate(go);
		}

		internal static bool ActiveInScene(GameObject go)
		{
			return InScene(go) && go.activeInHierarchy;
		}

		static bool PendingDestroy(Component c)
		{
			if (c.pendingDestroy)
				return true;
			for (Transform t = c.transform; t != null; t = t.parentTransform)
				if (t.gameObject.pendingDestroy)
					return true;
			return false;
		}

		// Live, active, not pending destruction.
		static bool Live(MonoBehaviour mb)
		{
			return !mb.destroyed && ActiveInScene(mb.gameObject) && !PendingDestroy(mb);
		}

		// May receive lifecycle calls and messages: live and awake.
		static bool Receives(MonoBehaviour mb)
		{
			return mb.awoken && Live(mb);
		}

		static bool Runs(MonoBehaviour mb)
		{
			return mb.enabled && Receives(mb);
		}

		static MonoBehaviour[] Behaviours()
		{
			return components.OfType<MonoBehaviour>().ToArray();
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			Component c = Attach(go, type);
			if (c is MonoBehaviour mb)
				Awaken(mb);
			return c;
		}

		// A new component of type on go, not yet awoken.
		static Component Attach(GameObject go, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = go;
			go.components.Add(c);
			components.Add(c);
			return c;
		}

		static void Awaken(MonoBehaviour mb)
		{
			if (builtBehaviours != null)
				builtBehaviours.Add(mb);
			else
				AwakeIfReady(mb);
		}

		static void AwakeIfReady(MonoBehaviour mb)
		{
			if (mb.awoken || !Live(mb))
				return;
			mb.awoken = true;
			Call(mb, "Awake");
		}

		/// <summary>
		/// No OnEnable or OnDisable is sent when activity changes, unlike Unity, which sends them
		/// to the scripts whose object turns active or inactive.
		/// </summary>
		internal static void ActiveChanged(GameObject go)
		{
			if (go.activeInHierarchy)
			{
				if (builtBehaviours == null)
					foreach (MonoBehaviour mb in Tree(go).SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray())
						AwakeIfReady(mb);
			}
			else
			{
				// Like Unity, deactivating an object stops the coroutines running on it.
				foreach (Coroutine c in coroutines.ToArray())
					if (!c.owner.gameObject.activeInHierarchy)
						Stop(c);
			}
		}

		static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToArray())
				foreach (GameObject g in Tree(child.gameObject))
					yield return g;
		}

		// ---- lifecycle calls by reflection ----

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		static MethodInfo FindMethod(Type type, string name, int arguments)
		{
			if (methods.TryGetValue((type, name, arguments), out MethodInfo found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == arguments)
					{
						found = m;
						break;
					}
			methods[(type, name, arguments)] = found;
			return found;
		}

		static void Call(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, args.Length);
			if (m == null)
				return;
			try
			{
				m.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				// Like Unity: a script's exception is logged and the frame goes on.
				Report(e.InnerException);
			}
		}

		static void Report(Exception e)
		{
			Write(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Write("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.routine = routine;
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		// Runs the coroutine to its next yield and notes what it waits for.
		static void Advance(Coroutine c)
		{
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Report(e);
				Stop(c);
				return;
			}
			if (!more)
			{
				c.done = true;
				coroutines.Remove(c);
				foreach (Coroutine waiting in coroutines.ToArray())
					if (waiting.waitFor == c && !waiting.stopped && Receives(waiting.owner))
						Advance(waiting);
				return;
			}
			object yielded = c.routine.Current;
			c.resumeFrame = frame + 1;
			c.waitUntil = 0;
			c.waitFor = null;
			if (yielded is WaitForSeconds wait)
				c.waitUntil = time + wait.seconds;
			else if (yielded is Coroutine other)
				c.waitFor = other;
			else if (yielded is IEnumerator nested)
				c.waitFor = StartCoroutine(c.owner, nested);
		}

		static void Stop(Coroutine c)
		{
			c.stopped = true;
			coroutines.Remove(c);
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.stopped || c.done)
					continue;
				MonoBehaviour owner = c.owner;
				if (owner.destroyed || owner.gameObject.destroyed || !owner.gameObject.activeInHierarchy)
				{
					Stop(c);
					continue;
				}
				if (!Receives(owner))
					continue;
				if (frame < c.resumeFrame || time + 1e-5 < c.waitUntil || (c.waitFor != null && !c.waitFor.done))
					continue;
				Advance(c);
			}
		}

		// ---- triggers ----

		internal static IEnumerable<Collider> LiveColliders()
		{
			return components.OfType<Collider>().Where(c => !c.destroyed && c.enabled && ActiveInScene(c.gameObject)).ToArray();
		}

		/// <summary>
		/// Overlap is tested in x and y only, and no Rigidbody is needed on either collider, unlike
		/// Unity, whose trigger messages need a Rigidbody on one side and full 3D contact.
		/// </summary>
		static void Triggers()
		{
			// Boxes in creation order, swept along x; pairs keep creation order (a created before b).
			var boxes = new List<(int order, Collider collider, Vector3 min, Vector3 max)>();
			foreach (Collider c in LiveColliders())
			{
				c.WorldBox(out Vector3 min, out Vector3 max);
				boxes.Add((boxes.Count, c, min, max));
			}
			boxes.Sort((p, q) => p.min.x != q.min.x ? p.min.x.CompareTo(q.min.x) : p.order.CompareTo(q.order));
			var found = new List<(int, int, Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
			{
				var a = boxes[i];
				for (int j = i + 1; j < boxes.Count && boxes[j].min.x < a.max.x; j++)
				{
					var b = boxes[j];
					if (ReferenceEquals(a.collider.gameObject, b.collider.gameObject) || (!a.collider.isTrigger && !b.collider.isTrigger))
						continue;
					if (a.min.x < b.max.x && a.min.y < b.max.y && b.min.y < a.max.y)
						found.Add(a.order < b.order ? (a.order, b.order, a.collider, b.collider) : (b.order, a.order, b.collider, a.collider));
				}
			}
			found.Sort((p, q) => p.Item1 != q.Item1 ? p.Item1.CompareTo(q.Item1) : p.Item2.CompareTo(q.Item2));
			var now = found.Select(f => (f.Item3, f.Item4)).ToList();
			var before = new HashSet<(Collider, Collider)>(touching);
			var after = new HashSet<(Collider, Collider)>(now);
			List<(Collider, Collider)> previous = touching;
			touching = now;
			foreach ((Collider a, Collider b) in now)
				SendPair(a, b, before.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach ((Collider a, Collider b) in previous)
				if (!after.Contains((a, b)))
					SendPair(a, b, "OnTriggerExit");
		}

		static void SendPair(Collider a, Collider b, string message)
		{
			Send(a.gameObject, message, b);
			Send(b.gameObject, message, a);
		}

		static void Send(GameObject go, string message, Collider other)
		{
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
				if (Receives(mb))
					Call(mb, message, other);
		}

		// ---- find ----

		internal static GameObject FindObject(string path, bool activeOnly)
		{
			bool anchored = path.StartsWith("/");
			string[] parts = (anchored ? path.Substring(1) : path).Split('/');
			foreach (GameObject go in objects)
			{
				if (!InScene(go) || (activeOnly && !go.activeInHierarchy))
					continue;
				Transform t = go.transform;
				bool match = true;
				for (int i = parts.Length - 1; i >= 0 && match; i--)
				{
					if (t == null || t.name != parts[i])
						match = false;
					else
						t = t.parentTransform;
				}
				if (match && (!anchored || t == null))
					return go;
			}
			return null;
		}

		// ---- destroy ----

		internal static void MarkDestroy(Object obj)
		{
			// Destroying a Transform is silently ignored here, unlike Unity, which logs an error.
			if (obj == null || obj.pendingDestroy || obj is Transform)
				return;
			obj.pendingDestroy = true;
			pendingDestroys.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			if (obj is GameObject go)
			{
				Transform parent = go.transform.parentTransform;
				if (parent != null)
					parent.children.Remove(go.transform);
				DestroyTree(go);
			}
			else if (obj is Component c)
			{
				// No OnDisable or OnDestroy reaches the destroyed script here, unlike Unity.
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else
			{
				obj.destroyed = true;
			}
		}

		/// <summary>
		/// The whole tree is marked destroyed without calling OnDisable or OnDestroy, unlike Unity,
		/// which sends both to the scripts being destroyed.
		/// </summary>
		static void DestroyTree(GameObject go)
		{
			foreach (GameObject g in Tree(go).ToArray())
			{
				g.destroyed = true;
				foreach (Component c in g.components)
					c.destroyed = true;
			}
		}

		static void RemoveDestroyed()
		{
			objects.RemoveAll(o => o.destroyed);
			components.RemoveAll(c => c.destroyed);
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner.destroyed)
					Stop(c);
		}

		// ---- Instantiate ----

		// Copies a GameObject, or the GameObject of a component (then returns the copied component).
		internal static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject;
			if (original is Component oc)
				source = oc.gameObject;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component, Component)>();
			GameObject root = CopyTree(source, null, map, pairs);
			foreach ((Component from, Component to) in pairs)
			{
				CopyFields(from, to, map);
				if (to is Renderer r && r.material != null)
					r.material = new Material(r.material);
			}
			root.name = source.name + "(Clone)";
			Transform rt = root.transform;
			if (place)
			{
				rt.localPosition = position;
				rt.localEuler = rotation.eulerAngles;
			}
			else
			{
				rt.localPosition = source.transform.position;
				rt.localEuler = source.transform.eulerAngles;
			}
			foreach ((Component from, Component to) in pairs)
				if (to is MonoBehaviour mb)
					Awaken(mb);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.activeSelfFlag = source.activeSelfFlag;
			map[source] = copy;
			Transform st = source.transform, ct = copy.transform;
			map[st] = ct;
			ct.localPosition = st.localPosition;
			ct.localEuler = st.localEuler;
			ct.localScale = st.localScale;
			if (parent != null)
			{
				ct.parentTransform = parent;
				parent.children.Add(ct);
			}
			foreach (Component c in source.components.Skip(1))
			{
				Component cc = Attach(copy, c.GetType());
				map[c] = cc;
				pairs.Add((c, cc));
			}
			foreach (Transform child in st.children)
				CopyTree(child.gameObject, ct, map, pairs);
			return copy;
		}

		// Copies the fields a component's own classes declare; references into the copied hierarchy point to the copies.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			// Every instance field is copied, private and non-serialized ones too, unlike Unity's
			// Instantiate, which copies only serialized fields and leaves the rest at their
			// defaults.
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour))
					continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, Remap(f.GetValue(from), map));
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
				return map.TryGetValue(o, out Object copy) ? copy : o;
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				if (array.Rank == 1 && !array.GetType().GetElementType().IsValueType)
					for (int i = 0; i < copy.Length; i++)
						copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}
}
