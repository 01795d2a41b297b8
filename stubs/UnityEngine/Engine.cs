// Not Unity's API: the host's side of this engine stand-in. The host builds a scene's objects, then
// runs frames with Frame, as Unity's player loop would, and reads what the scripts set from here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly SortedDictionary<string, int> prefs = new SortedDictionary<string, int>();
		/// Builds the level that Application.LoadLevel names, once the old scene is gone.
		public static Action<string> build;
		public static string loadedLevel, openedURL;
		public static Texture2D cursor;
		internal static string levelToLoad;
		static readonly List<Routine> routines = new List<Routine>();
		static int frame;

		class Routine
		{
			public IEnumerator body;
			public int frame;
			public float until;
		}

		/// True while a coroutine waits or a script of an active object has not started yet.
		public static bool waiting { get { return routines.Count > 0 || behaviours().Any(b => !b.started); } }

		/// Runs one frame with that frame's input: Awake on every new script of an active object,
		/// then Start, then Update, then the coroutines whose wait is over; then a level change.
		public static void Frame (float deltaTime, Vector3? mouseUp = null, Vector2? touchEnded = null, KeyCode keyDown = KeyCode.None, KeyCode keyUp = KeyCode.None)
		{
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.mouseUp = mouseUp.HasValue;
			Input.mousePosition = mouseUp ?? Input.mousePosition;
			Input.touches = touchEnded.HasValue ? new[] { new Touch { phase = TouchPhase.Ended, position = touchEnded.Value } } : new Touch[0];
			Input.keyDown = keyDown;
			Input.keyUp = keyUp;
			foreach (MonoBehaviour b in behaviours())
				if (!b.awoken && b.gameObject.activeSelf) { b.awoken = true; call(b, "Awake"); }
			foreach (MonoBehaviour b in behaviours())
				if (!b.started && b.gameObject.activeSelf) { b.started = true; call(b, "Start"); }
			foreach (MonoBehaviour b in behaviours())
				if (b.gameObject.activeSelf) call(b, "Update");
			foreach (Routine r in routines.ToArray())
				if (r.frame < frame && Time.time >= r.until) { routines.Remove(r); step(r); }
			if (levelToLoad == null) return;
			loadedLevel = levelToLoad;
			levelToLoad = null;
			objects.Clear();
			routines.Clear();
			build(loadedLevel);
		}

		/// Runs a coroutine at once up to its first yield.
		internal static void start (IEnumerator body) { step(new Routine { body = body }); }

		static void step (Routine r)
		{
			if (!r.body.MoveNext()) return;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = wait == null ? 0 : Time.time + wait.seconds;
			r.frame = frame;
			routines.Add(r);
		}

		static List<MonoBehaviour> behaviours () { return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList(); }

		static void call (MonoBehaviour b, string method)
		{
			MethodInfo m = b.GetType().GetMethod(method, Type.EmptyTypes);
			if (m != null) m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}
