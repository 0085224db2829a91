// Stand-in for the Unity player loop (UnityEngine): the object registry, Awake/OnEnable/Start/Update/FixedUpdate,
// coroutines, Destroy and LoadLevel at the end of the frame, Instantiate, and the scene and prefab tables that the
// host fills. Messages are found by name, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, float at)> toDestroy = new List<(Object, float)>();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static readonly System.Collections.Concurrent.ConcurrentQueue<Action> posted = new System.Collections.Concurrent.ConcurrentQueue<Action>();
		static int pendingLevel = -1;
		static AsyncOperation pendingOp;
		static float fixedAccum;
		internal static bool buildingPrefab, deferAwake, inFixedUpdate;

		/// <summary>Exceptions thrown by the game's scripts; like Unity, the frame goes on after one.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();
		public static Action<string> Log = s => Console.Error.WriteLine(s);
		/// <summary>What the player would see outside the game: opened addresses, quit.</summary>
		public static Action<string> Output = s => Console.WriteLine(s);
		public static bool QuitRequested { get; internal set; }
		public static int LoadedLevel { get; private set; } = -1;
		/// <summary>Scene loads so far, so a reload of the same scene can be told apart.</summary>
		public static int Loads { get; private set; }
		public static string LoadedLevelName => LoadedLevel >= 0 ? scenes[LoadedLevel].name : "";

		// ---- tables the host fills ----

		public static void AddScene(string name, Action build) => scenes.Add((name, build));
		public static void AddPrefab(string path, Func<GameObject> build) => prefabBuilders[path] = build;

		/// <summary>The prefab asset at a Resources path: built once, outside the scene, never updated.</summary>
		public static GameObject Prefab(string path)
		{
			if (prefabs.TryGetValue(path, out var p)) return p;
			if (!prefabBuilders.TryGetValue(path, out var build)) return null;
			bool was = buildingPrefab;
			buildingPrefab = true;
			try { p = build(); }
			finally { buildingPrefab = was; }
			return prefabs[path] = p;
		}

		/// <summary>Forgets every object, scene and prefab: a fresh start of the player.</summary>
		public static void Reset()
		{
			Resetting?.Invoke();
			posted.Clear();
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); toDestroy.Clear();
			scenes.Clear(); prefabBuilders.Clear(); prefabs.Clear(); Errors.Clear();
			pendingLevel = -1; pendingOp = null; fixedAccum = 0; LoadedLevel = -1; Loads = 0; QuitRequested = false;
			buildingPrefab = deferAwake = inFixedUpdate = false;
			Time.Reset(); Input.Reset();
		}

		/// <summary>Raised by Reset: the network stand-ins close what they hold open.</summary>
		internal static event Action Resetting;

		/// <summary>Work handed over by another thread (a network stand-in); it runs on the main thread before Update.</summary>
		internal static void Post(Action work) => posted.Enqueue(work);

		/// <summary>Loads scene 0, as the player does at start.</summary>
		public static void Start() => LoadNow(0);

		// ---- registry ----

		internal static void Register(GameObject go)
		{
			if (!go.isPrefab) objects.Add(go);
		}

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour mb && !c.gameObject.isPrefab)
			{
				behaviours.Add(mb);
				Refresh(mb);
			}
		}

		internal static IEnumerable<GameObject> SceneObjects() => objects.Where(g => g).ToList();

		internal static IEnumerable<Object> LiveObjects(Type type)
		{
			foreach (var g in SceneObjects())
			{
				if (!g.activeInHierarchy) continue;
				if (type.IsInstanceOfType(g)) yield return g;
				foreach (var c in g.components.ToList()) if (type.IsInstanceOfType(c) && c) yield return c;
			}
		}

		internal static Type TypeByName(string name) =>
			AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } })
				.First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));

		// ---- messages ----

		static MethodInfo FindMethod(Type type, string name, int argc)
		{
			if (methods.TryGetValue((type, name, argc), out var m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc);
			return methods[(type, name, argc)] = m;
		}

		/// <summary>Calls a message on a script if it has one; an exception is logged and the frame goes on.</summary>
		public static object Call(object target, string name, params object[] args)
		{
			var m = FindMethod(target.GetType(), name, args.Length);
			if (m == null) return null;
			try
			{
				object r = m.Invoke(target, args);
				if (r is IEnumerator e && target is MonoBehaviour mb) return StartCoroutine(mb, e);
				return r;
			}
			catch (TargetInvocationException ex) { Fail(ex.InnerException); return null; }
		}

		internal static void Fail(Exception ex)
		{
			Errors.Add(ex);
			Log(ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace);
		}

		/// <summary>Brings a script's Awake/OnEnable/OnDisable up to date with its object's state.</summary>
		static void Refresh(MonoBehaviour mb)
		{
			if (deferAwake || !mb) return;
			if (!mb.awoken)
			{
				if (!mb.gameObject.activeInHierarchy) return;
				mb.awoken = true;
				Call(mb, "Awake");
			}
			bool on = mb.isActiveAndEnabled;
			if (on == mb.onEnabled) return;
			mb.onEnabled = on;
			Call(mb, on ? "OnEnable" : "OnDisable");
		}

		internal static void ActiveChanged(GameObject go)
		{
			foreach (var mb in go.ComponentsInTree(typeof(MonoBehaviour), true).Cast<MonoBehaviour>().ToList()) Refresh(mb);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b is MonoBehaviour mb) Refresh(mb);
		}

		/// <summary>Builds objects whose Awake waits until all of them exist and hold their values, as in a scene.</summary>
		public static void Build(Action build)
		{
			int first = behaviours.Count;
			bool was = deferAwake;
			deferAwake = true;
			try { build(); }
			finally { deferAwake = was; }
			if (!deferAwake) foreach (var mb in behaviours.Skip(first).ToList()) Refresh(mb);
		}

		// ---- the frame ----

		public static void Step()
		{
			Time.BeginFrame();
			Input.BeginFrame();
			foreach (var mb in behaviours.ToList())
				if (mb && !mb.started && mb.isActiveAndEnabled) { mb.started = true; Call(mb, "Start"); }

			fixedAccum += Time.deltaTime;
			while (fixedAccum >= Time.fixedDeltaTime - 1e-6f)
			{
				fixedAccum -= Time.fixedDeltaTime;
				inFixedUpdate = true;
				ForEachStarted("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				inFixedUpdate = false;
			}

			while (posted.TryDequeue(out var work))
				try { work(); } catch (Exception ex) { Fail(ex); }
			ForEachStarted("Update");
			// A coroutine started during this frame's Start, FixedUpdate or Update calls is
			// already in this list, so after yield return null it goes on in this same frame,
			// unlike Unity, which resumes it in the next frame.
			foreach (var c in coroutines.ToList())
			{
				if (c.done || !c.owner || !c.owner.gameObject.activeInHierarchy) { c.done = true; coroutines.Remove(c); continue; }
				if (c.Ready()) c.Advance();
				if (c.done) coroutines.Remove(c);
			}
			ForEachStarted("LateUpdate");
			EndFrame();
		}

		static void ForEachStarted(string message)
		{
			foreach (var mb in behaviours.ToList())
				if (mb && mb.started && mb.isActiveAndEnabled) Call(mb, message);
		}

		static void EndFrame()
		{
			foreach (var d in toDestroy.ToList())
				if (d.at <= Time.time) { toDestroy.Remove(d); DestroyNow(d.obj); }
			objects.RemoveAll(g => !g);
			behaviours.RemoveAll(b => !b);
			Input.EndFrame();
			if (pendingLevel >= 0) LoadNow(pendingLevel);
		}

		/// <summary>The app goes to the background for a while (the user is elsewhere), then comes back.</summary>
		public static void Background(float seconds)
		{
			foreach (var mb in behaviours.ToList()) if (mb && mb.awoken) Call(mb, "OnApplicationPause", true);
			Time.Away(seconds);
			foreach (var mb in behaviours.ToList()) if (mb && mb.awoken) Call(mb, "OnApplicationPause", false);
		}

		// ---- destroy ----

		internal static void Destroy(Object obj, float delay)
		{
			if (obj) toDestroy.Add((obj, Time.time + delay));
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				foreach (var c in go.components.ToList()) if (!(c is Transform)) DestroyNow(c);
				go.transform.Attach(null);
				go.transform.destroyed = true;
				go.destroyed = true;
			}
			else if (obj is Component c)
			{
				// Destroying a Transform here destroys its whole GameObject, unlike Unity, which
				// refuses to destroy a Transform component and logs an error instead.
				if (c is Transform) { DestroyNow(c.gameObject); return; }
				if (c is MonoBehaviour mb)
				{
					if (mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
					if (mb.awoken) Call(mb, "OnDestroy");
				}
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			else obj.destroyed = true;
		}

		// ---- scenes ----

		internal static void LoadLevel(int index, AsyncOperation op = null)
		{
			// A level outside the build throws here, unlike Unity, whose LoadLevel logs an error
			// that the level couldn't be loaded and goes on.
			if (index < 0 || index >= scenes.Count) throw new ArgumentException("Level " + index + " is not in the build");
			pendingLevel = index;
			pendingOp = op;
		}

		internal static void LoadLevel(string name, AsyncOperation op = null)
		{
			int i = scenes.FindIndex(s => s.name == name);
			if (i < 0) throw new ArgumentException("Level '" + name + "' is not in the build");
			LoadLevel(i, op);
		}

		static void LoadNow(int index)
		{
			pendingLevel = -1;
			foreach (var go in objects.ToList())
				if (go && go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
			objects.RemoveAll(g => !g);
			behaviours.RemoveAll(b => !b);
			toDestroy.RemoveAll(d => !d.obj);
			LoadedLevel = index;
			Loads++;
			Build(scenes[index].build);
			if (pendingOp != null) { pendingOp.isDone = true; pendingOp.progress = 1; pendingOp = null; }
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			c.Advance();
			if (!c.done) coroutines.Add(c);
			return c;
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcRoot = original as GameObject ?? (original as Component)?.gameObject;
			if (srcRoot == null)
			{
				var copy = original.CloneFields();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			GameObject root = null;
			Build(() =>
			{
				root = CopyTree(srcRoot, null, map);
				foreach (var c in map.Values.OfType<Component>().ToList()) RemapFields(c, map);
				root.name = srcRoot.name + "(Clone)";
				if (position.HasValue) root.transform.position = position.Value;
				if (rotation.HasValue) root.transform.rotation = rotation.Value;
			});
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			go.activeSelfFlag = src.activeSelfFlag;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.Attach(parent);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (var c in src.components)
			{
				if (c is Transform || !c) continue;
				var copy = (Component)c.CloneFields();
				if (copy is MonoBehaviour mb) mb.awoken = mb.started = mb.onEnabled = false;
				go.Attach(copy);
				map[c] = copy;
				Added(copy);
			}
			foreach (var child in src.transform.children.ToList()) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		/// <summary>References into the copied tree point at the copies, as in Unity.</summary>
		static void RemapFields(Component c, Dictionary<Object, Object> map)
		{
			// Only fields holding one Object, or an array of Objects, are pointed at the copies; a
			// List of Objects, or Objects inside a nested class, still point into the original
			// here, unlike Unity, whose serialised copy remaps those too.
			for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out var n)) f.SetValue(c, n);
					else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
					{
						var copy = (Array)a.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out var ne)) copy.SetValue(ne, i);
						f.SetValue(c, copy);
					}
				}
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current => null;
		public bool MoveNext() => keepWaiting;
		public void Reset() { }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		object current;
		float resumeAt;

		internal bool Ready()
		{
			switch (current)
			{
				case null: return true;
				case WaitForSeconds w: return Time.time >= resumeAt;
				case Coroutine c: return c.done;
				case AsyncOperation a: return a.isDone;
				case CustomYieldInstruction y: return !y.keepWaiting;
				default: return true;
			}
		}

		internal void Advance()
		{
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception ex) { Engine.Fail(ex); more = false; }
			if (!more) { done = true; return; }
			current = routine.Current;
			if (current is WaitForSeconds w) resumeAt = Time.time + w.seconds;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		/// <summary>
		/// Nothing here reads allowSceneActivation: the load finishes at the end of the frame
		/// either way, unlike Unity, where false holds the load at progress 0.9 with isDone false.
		/// </summary>
		public bool allowSceneActivation = true;
	}
}
