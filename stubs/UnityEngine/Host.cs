// Stand-in for the Unity engine's player loop (not Unity API): the host side that the example and the
// tests drive. It runs frames at a fixed step, resets the whole world, sends OnApplicationPause, and
// feeds mouse-up and drag input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Waiting
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator routine;
			public float due;
			public int frame;
		}

		internal static List<Waiting> invokes = new List<Waiting>();
		internal static List<Waiting> routines = new List<Waiting>();
		internal static bool mouseUp;
		static int frame;

		/// <summary>Every line that Debug.Log wrote since the last reset.</summary>
		public static readonly List<string> Logged = new List<string>();

		/// <summary>Runs frames for the given seconds of real time at a fixed step.</summary>
		public static void Run(float seconds, float step = 1f / 60f)
		{
			int frames = (int)Math.Round(seconds / step);
			for (int i = 0; i < frames; i++) Frame(step);
		}

		static void Frame(float step)
		{
			frame++;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += step;
			foreach (GameObject go in GameObject.all.ToArray())
				foreach (Component c in go.components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (!b || !b.awoken || !b.enabled || !go.activeInHierarchy) continue;
					if (!b.started) { b.started = true; Call(b, "Start"); }
					if (b && b.gameObject.activeInHierarchy) Call(b, "Update");
				}
			foreach (Waiting w in invokes.ToArray())
				if (w.due <= Time.time && invokes.Remove(w) && w.owner) Call(w.owner, w.name);
			foreach (Waiting r in routines.ToArray())
				if (r.frame < frame && r.due <= Time.time && routines.Contains(r)) Step(r);
			mouseUp = false;
		}

		internal static void Start(MonoBehaviour owner, string name, IEnumerator routine)
		{
			var r = new Waiting { owner = owner, name = name, routine = routine };
			routines.Add(r);
			Step(r);
		}

		// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds waits in scaled time.
		static void Step(Waiting r)
		{
			r.frame = frame;
			if (!r.routine.MoveNext()) { routines.Remove(r); return; }
			WaitForSeconds wait = r.routine.Current as WaitForSeconds;
			r.due = Time.time + (wait != null ? wait.seconds : 0f);
		}

		/// <summary>Calls a method by name, private ones too, as Unity calls its messages.</summary>
		internal static object Call(object target, string method, params object[] args)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Array.ConvertAll(args, a => a.GetType()), null);
				if (m != null)
				{
					try { return m.Invoke(target, args); }
					catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
				}
			}
			return null;
		}

		/// <summary>Sends OnApplicationPause to every active script, as when the app goes to the background
		/// (true) or comes back (false).</summary>
		public static void Pause(bool paused)
		{
			foreach (GameObject go in GameObject.all.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour b && b.enabled && go.activeInHierarchy) Call(b, "OnApplicationPause", paused);
		}

		/// <summary>Mouse button 0 goes up during the next frame.</summary>
		public static void ReleaseMouse() { mouseUp = true; }

		/// <summary>A finger drag by the given delta, reported to the recognizer's listeners.</summary>
		public static void Drag(DragRecognizer recognizer, Vector2 delta)
		{
			recognizer.Raise(new DragGesture { DeltaMove = delta });
		}

		/// <summary>Empties the world: objects, invokes, coroutines, time, prefs, tweens and the
		/// services' recorded state.</summary>
		public static void Reset()
		{
			foreach (GameObject go in GameObject.all.ToArray())
			{
				try { Object.Destroy(go); } catch (Exception) { }
			}
			GameObject.all.Clear();
			invokes.Clear();
			routines.Clear();
			Logged.Clear();
			mouseUp = false;
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0f;
			Time.timeScale = 1f;
			PlayerPrefs.DeleteAll();
			Application.Reset();
			Social.Active = null;
			PlayServicesManager.Reset();
			InAppHandler.Reset();
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum RuntimePlatform { Android, IPhonePlayer, WindowsEditor }

	public static class Application
	{
		public static string loadedLevelName { get; private set; } = "";

		/// <summary>The stand-in plays the Android player; a test may set another platform.</summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

		/// <summary>Loads a scene: every object not kept by DontDestroyOnLoad goes.</summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Debug.Log("Application: loaded level " + name);
			foreach (GameObject go in GameObject.all.ToArray())
				if (go && go.transform.parent == null && !go.kept) Object.Destroy(go);
		}

		public static void OpenURL(string url) { Debug.Log("Application: open " + url); }

		internal static void Reset()
		{
			loadedLevelName = "";
			platform = RuntimePlatform.Android;
		}
	}

	public static class Input
	{
		public static bool GetMouseButtonUp(int button) { return button == 0 && Host.mouseUp; }
	}

	public static class AndroidJNI
	{
		public static void AttachCurrentThread() { }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
			Host.Logged.Add(Convert.ToString(message));
		}
	}
}
