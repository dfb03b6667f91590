// Stand-in for the Unity engine: the frame loop that Unity runs (Start, Update, coroutines,
// LateUpdate, end-of-frame destroys), with Time and the coroutine types. The example and the
// tests drive it with PlayerLoop.Reset, Frame and Quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly Queue<Action> mainThread = new Queue<Action>();

		/// <summary>
		/// Ends the running scene and starts a new one on the given data folder.
		/// </summary>
		public static void Reset(string dataPath)
		{
			if (objects.Count > 0)
				Quit();
			coroutines.Clear();
			destroyQueue.Clear();
			lock (mainThread)
				mainThread.Clear();
			Application.dataPath = System.IO.Path.GetFullPath(dataPath);
			PlayerPrefs.Reload();
			Time.Reset();
		}

		/// <summary>
		/// Runs one frame and advances Time.time by deltaTime seconds.
		/// </summary>
		public static void Frame(float deltaTime = 1f / 60f)
		{
			Time.Advance(deltaTime);
			RunPosted();
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (!mb.started && mb.awoken && Live(mb))
				{
					mb.started = true;
					Call(mb, "Start");
				}
			}
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && Live(mb))
					Call(mb, "Update");
			foreach (Coroutine co in coroutines.ToArray())
				co.Step();
			coroutines.RemoveAll(co => co.done);
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && Live(mb))
					Call(mb, "LateUpdate");
			EndOfFrame();
		}

		/// <summary>
		/// Sends OnApplicationQuit to every component and destroys the scene.
		/// </summary>
		public static void Quit()
		{
			foreach (MonoBehaviour mb in Behaviours())
				Call(mb, "OnApplicationQuit");
			foreach (GameObject go in objects.ToArray())
				if (go && go.transform.parent == null)
					go.DestroyNow();
			objects.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
		}

		/// <summary>
		/// Runs an action on the main thread at the start of the next frame.
		/// </summary>
		public static void Post(Action action)
		{
			lock (mainThread)
				mainThread.Enqueue(action);
		}

		static void RunPosted()
		{
			while (true)
			{
				Action a;
				lock (mainThread)
				{
					if (mainThread.Count == 0)
						return;
					a = mainThread.Dequeue();
				}
				a();
			}
		}

		static void EndOfFrame()
		{
			while (destroyQueue.Count > 0)
			{
				Object[] queue = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in queue)
					if (o)
						o.DestroyNow();
			}
		}

		static bool Live(Behaviour b)
		{
			return b && b.enabled && b.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> ls = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour)
						ls.Add((MonoBehaviour)c);
			return ls;
		}

		internal static IEnumerable<GameObject> Objects()
		{
			return objects.ToArray();
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		internal static void Unregister(GameObject go)
		{
			objects.Remove(go);
			foreach (Coroutine co in coroutines)
				if (co.owner == null || co.owner.gameObject == go)
					co.Stop();
		}

		/// <summary>
		/// Finds a method by name and parameter count on the type or its bases, public or not, as
		/// Unity's messages do.
		/// </summary>
		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			string key = type.FullName + ":" + name + ":" + parameters;
			MethodInfo m;
			if (methods.TryGetValue(key, out m))
				return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == parameters)
					{
						m = mi;
						break;
					}
			methods[key] = m;
			return m;
		}

		internal static void Call(Component c, string name)
		{
			MethodInfo m = FindMethod(c.GetType(), name, 0);
			if (m == null)
				return;
			try
			{
				m.Invoke(c, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine(owner, routine);
			coroutines.Add(co);
			co.Step();
			return co;
		}

	}

	public static class Time
	{
		static readonly Stopwatch clock = new Stopwatch();

		public static float time { get; private set; }
		public static float deltaTime { get; private set; }

		public static float realtimeSinceStartup
		{
			get { return (float)clock.Elapsed.TotalSeconds; }
		}

		internal static void Reset()
		{
			time = 0f;
			deltaTime = 0f;
			clock.Restart();
		}

		internal static void Advance(float dt)
		{
			deltaTime = dt;
			time += dt;
		}
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// A yield value that holds its coroutine while keepWaiting is true.
	/// </summary>
	public abstract class CustomYieldInstruction
	{
		public abstract bool keepWaiting { get; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		object waitOn;
		float waitUntil;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal void Stop()
		{
			done = true;
		}

		bool Waiting()
		{
			if (waitOn is WaitForSeconds)
				return Time.time < waitUntil;
			if (waitOn is CustomYieldInstruction)
				return ((CustomYieldInstruction)waitOn).keepWaiting;
			return false;
		}

		internal void Step()
		{
			if (done)
				return;
			if (!owner || !owner.gameObject.activeInHierarchy)
			{
				done = true;
				return;
			}
			if (Waiting())
				return;
			bool more;
			try
			{
				more = routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (!more)
			{
				done = true;
				return;
			}
			waitOn = routine.Current;
			if (waitOn is WaitForSeconds)
				waitUntil = Time.time + ((WaitForSeconds)waitOn).seconds;
		}
	}
}
