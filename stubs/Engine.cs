// Stand-in for the engine's own part, what the Unity player does and src/ never calls by name: it
// holds the loaded scene, builds a level from the scene table, runs the frames (Start, Update,
// Invoke, level loads) and the pointer (OnMouseDown, OnMouseDrag, OnMouseUp).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Seconds a frame.
		/// </summary>
		public const float frameTime = 1f / 30f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static string requestedLevel;
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static GameObject held;

		class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float time;
		}

		/// <summary>
		/// Unloads the scene, with OnDisable, and builds the named one from the scene table.
		/// </summary>
		public static bool Open(string scene)
		{
			int level = Array.IndexOf(SceneTable.buildList, scene);
			if (level < 0)
			{
				Console.WriteLine("Level '" + scene + "' couldn't be loaded: it is not in the build list");
				return false;
			}
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy)
					Call(b, "OnDisable");
			}
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
					c.destroyed = true;
			}
			objects.Clear();
			behaviours.Clear();
			invocations.Clear();
			requestedLevel = null;
			held = null;
			Application.loadedLevel = level;
			SceneTable.Build(scene);
			Console.WriteLine(scene + " loaded");
			return true;
		}

		/// <summary>
		/// One frame: time advances, each enabled script of an active object gets Start once, the
		/// pointer's message goes out, every script gets Update, due Invokes run, and a requested
		/// level loads.
		/// </summary>
		public static void Frame(Action pointer = null)
		{
			Time.deltaTime = frameTime;
			Time.time += frameTime;
			Run(false);
			if (pointer != null)
				pointer();
			else if (held)
				Send(held, "OnMouseDrag");
			Run(true);
			foreach (Invocation due in invocations.ToArray())
			{
				if (due.time > Time.time + 0.0001f)
					continue;
				invocations.Remove(due);
				if (due.target)
					Call(due.target, due.method);
			}
			behaviours.RemoveAll(b => b.destroyed);
			if (requestedLevel != null)
				Open(requestedLevel);
		}

		/// <summary>
		/// Runs frames for that many seconds.
		/// </summary>
		public static void Wait(float seconds)
		{
			for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--)
				Frame();
		}

		static void Run(bool update)
		{
			// By index: what a script adds during the frame runs in the same frame.
			for (int i = 0; i < behaviours.Count; i++)
			{
				MonoBehaviour b = behaviours[i];
				if (b.destroyed || !b.enabled || !b.gameObject.activeInHierarchy)
					continue;
				if (!b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
				if (update && !b.destroyed)
					Call(b, "Update");
			}
		}

		internal static void Later(MonoBehaviour target, string method, float seconds)
		{
			invocations.Add(new Invocation { target = target, method = method, time = Time.time + seconds });
		}

		/// <summary>
		/// Presses the pointer on the named object, which must have an enabled collider.
		/// </summary>
		public static bool Press(string name)
		{
			GameObject go = GameObject.Find(name);
			BoxCollider collider = go ? go.GetComponent<BoxCollider>() : null;
			if (!collider || !collider.enabled)
			{
				Console.WriteLine(go ? name + " has no enabled collider" : "no active object " + name);
				return false;
			}
			Camera camera = Camera.main;
			Vector3 seen = go.transform.position - (camera ? camera.transform.position : Vector3.zero);
			Input.mousePosition = new Vector3(seen.x * 100f, seen.y * 100f, 0);
			held = go;
			Frame(() => Send(go, "OnMouseDown"));
			return true;
		}

		/// <summary>
		/// Moves the pressed pointer so that the held object lies at world (x, y).
		/// </summary>
		public static void Drag(float x, float y)
		{
			GameObject go = held;
			Vector3 at = go.transform.position;
			Input.mousePosition = Input.mousePosition + new Vector3((x - at.x) * 100f, (y - at.y) * 100f, 0);
			Frame(() => Send(go, "OnMouseDrag"));
		}

		/// <summary>
		/// Releases the pointer over the object that it pressed, if it is still there.
		/// </summary>
		public static void Release()
		{
			GameObject go = held;
			held = null;
			Frame(() =>
			{
				if (go)
					Send(go, "OnMouseUp");
			});
		}

		public static GameObject Held
		{
			get { return held; }
		}

		/// <summary>
		/// Calls the method on each script of the object; false when none has it.
		/// </summary>
		internal static bool Send(GameObject go, string method)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour && !c.destroyed)
					received |= Call(c, method);
			}
			return received;
		}

		/// <summary>
		/// Calls a method of that name, of any access and with no parameters, base classes included.
		/// A script's error is printed and the frame goes on, as in the engine.
		/// </summary>
		internal static bool Call(object target, string method)
		{
			Type type = target.GetType();
			MethodInfo m;
			if (!methods.TryGetValue((type, method), out m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[(type, method)] = m;
			}
			if (m == null)
				return false;
			try
			{
				m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.GetType().Name + " in " + type.Name + "." + method + ": " + e.Message);
			}
			return true;
		}
	}
}
