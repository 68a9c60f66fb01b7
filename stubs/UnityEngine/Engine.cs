// Stand-in for the Unity engine's player loop: the host program calls Engine.Load for a scene and
// Engine.Frame for each frame. Awake, OnEnable, Start, Update, coroutines, trigger messages and level
// loads run here in Unity's order. Not part of Unity's API; the host program is its only caller.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static List<Component> pendingAwake;
		static string pendingLevel;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static int frameCount;

		/// <summary>Builds the named scene's objects; the host program sets it.</summary>
		public static Action<string> sceneLoader;

		/// <summary>Destroys every root object not kept on load, then builds the named scene and wakes it.</summary>
		public static void Load(string level)
		{
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray())
				if (go && go.transform.parent == null && !go.keepOnLoad) DestroyObject(go);
			Application.loadedLevelName = level;
			pendingAwake = new List<Component>();
			sceneLoader(level);
			List<Component> built = pendingAwake;
			pendingAwake = null;
			// Awake is sent here even on inactive objects, unlike Unity, which delays it until the
			// object is activated.
			foreach (Component c in built) Awake(c);
			foreach (Component c in built) Enable(c);
		}

		internal static void RequestLoad(string level) { pendingLevel = level; }

		/// <summary>Runs one frame of dt seconds, scaled by Time.timeScale.</summary>
		public static void Frame(float dt)
		{
			frameCount++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			List<Behaviour> live = objects.ToArray().Where(go => go && go.active).SelectMany(go => go.components.OfType<Behaviour>()).ToList();
			foreach (Behaviour b in live)
				if (Runs(b) && !b.started) { b.started = true; Send(b, "Start"); }
			foreach (Behaviour b in live)
				if (Runs(b)) Send(b, "Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (coroutines.Contains(c) && c.frame != frameCount && Time.time >= c.resumeAt) Step(c);
			CheckTriggers();
			if (pendingLevel != null) Load(pendingLevel);
		}

		static bool Runs(Behaviour b) { return b && b.gameObject.active && b.enabled && b.awoken; }

		internal static void Added(Component c)
		{
			if (pendingAwake != null) { pendingAwake.Add(c); return; }
			Awake(c);
			Enable(c);
		}

		internal static void Added(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) Added(c);
			foreach (Transform child in go.transform.children.ToArray()) Added(child.gameObject);
		}

		static void Awake(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || b.awoken) return;
			b.awoken = true;
			Send(b, "Awake");
		}

		static void Enable(Component c)
		{
			if (c is Behaviour && c && c.gameObject.active) Send(c, "OnEnable");
		}

		/// <summary>Calls the named message method, public or private, if the component has one.</summary>
		internal static void Send(Component c, string message, params object[] args)
		{
			Type[] types = args.Select(a => a.GetType()).ToArray();
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, types, null);
				if (m == null) continue;
				// An exception from the message is rethrown and ends the frame; Unity logs it and
				// runs the other scripts.
				try { m.Invoke(c, args); }
				catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
				return;
			}
		}

		internal static void DestroyObject(GameObject go)
		{
			// The object goes at once with no OnDisable or OnDestroy, unlike Unity, which sends
			// both and removes it at frame end.
			if (!go) return;
			foreach (Transform child in go.transform.children.ToArray()) DestroyObject(child.gameObject);
			StopCoroutines(go);
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			objects.Remove(go);
			go.transform.parent = null;
		}

		internal static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject go = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
			go.tag = source.tag;
			go.activeSelf = source.activeSelf;
			copies[source] = go;
			Transform t = go.transform;
			copies[source.transform] = t;
			t.parent = parent;
			t.localPosition = source.transform.localPosition;
			t.localScale = source.transform.localScale;
			t.localRotation = source.transform.localRotation;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = go;
				// All fields are copied, private ones too, unlike Unity's Instantiate, which
				// copies serialized fields only.
				for (Type ty = c.GetType(); ty != typeof(Component); ty = ty.BaseType)
					foreach (FieldInfo f in ty.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(n, f.GetValue(c));
				if (n is Behaviour) ((Behaviour)n).awoken = ((Behaviour)n).started = false;
				go.components.Add(n);
				copies[c] = n;
			}
			foreach (Transform child in source.transform.children) Copy(child.gameObject, t, copies);
			return go;
		}

		/// <summary>Points a copied component's references into the copied hierarchy, as Unity's Instantiate does.</summary>
		internal static void Remap(Component c, Dictionary<Object, Object> copies)
		{
			for (Type ty = c.GetType(); ty != typeof(Component); ty = ty.BaseType)
				foreach (FieldInfo f in ty.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// References inside arrays or lists still point at the originals, unlike
					// Unity, which remaps them too.
					Object v = f.GetValue(c) as Object;
					if (!ReferenceEquals(v, null) && copies.ContainsKey(v)) f.SetValue(c, copies[v]);
				}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.frame = frameCount;
			if (!c.routine.MoveNext()) { coroutines.Remove(c); return; }
			// Any other yield, WaitForEndOfFrame or a Coroutine included, resumes after next
			// frame's Update; Unity resumes WaitForEndOfFrame this frame and waits out a nested
			// coroutine.
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = wait == null ? float.MinValue : Time.time + wait.seconds;
		}

		internal static void StopCoroutines(GameObject go) { coroutines.RemoveAll(c => c.owner.gameObject == go); }

		static void CheckTriggers()
		{
			Collider[] all = objects.ToArray().Where(go => go && go.active).SelectMany(go => go.components.OfType<Collider>()).ToArray();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					// Every overlapping pair gets OnTriggerEnter, needing no trigger flag or
					// Rigidbody, and no OnTriggerStay or OnTriggerExit is sent, unlike Unity.
					if (!all[i].Overlaps(all[j])) continue;
					now.Add((all[i], all[j]));
					if (touching.Contains((all[i], all[j]))) continue;
					foreach (Behaviour b in all[i].gameObject.components.OfType<Behaviour>().ToArray()) if (Runs(b)) Send(b, "OnTriggerEnter", all[j]);
					foreach (Behaviour b in all[j].gameObject.components.OfType<Behaviour>().ToArray()) if (Runs(b)) Send(b, "OnTriggerEnter", all[i]);
				}
			touching = now;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal float resumeAt;
		internal int frame;
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame : YieldInstruction { }

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
		public static float time { get; internal set; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>Loads the level at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }

		/// <summary>The folder that GAME_DATA_PATH names, else the working folder.</summary>
		public static string persistentDataPath
		{
			get { return Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? Directory.GetCurrentDirectory(); }
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		/// <summary>Reads Resources/path.* beside the program as a TextAsset; null when there is none.</summary>
		public static Object Load(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			return file == null ? null : new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
