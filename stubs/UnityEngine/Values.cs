// Stands in for the Unity engine, which does not run here: its value types and its static services,
// with only the members that the game's scripts call.
using System;
using System.IO;
using System.Net.Http;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	/// <summary>
	/// Only button 0 can report a release in this stub, whereas Unity also reports the right and
	/// middle buttons as 1 and 2.
	/// </summary>
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion { }
	public struct Resolution { public int width, height; }
	public struct RaycastHit { public Transform transform; }

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Escape, Alpha1, Alpha2, Alpha3, Alpha4 }
	public enum CursorMode { Auto, ForceSoftware }

	public static class Mathf
	{
		public static float SmoothStep (float from, float to, float t)
		{
			t = Math.Clamp(t, 0, 1);
			t = t * t * (3 - 2 * t);
			return to * t + from * (1 - t);
		}
	}

	/// Holds the input of the frame that Engine.Frame runs.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		internal static bool mouseUp;
		internal static KeyCode keyDown, keyUp;

		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown (KeyCode key) { return key == keyDown; }
		public static bool GetKeyUp (KeyCode key) { return key == keyUp; }
	}

	public static class Time
	{
		public static float deltaTime, time;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Application
	{
		/// The level changes at the end of the frame.
		public static void LoadLevel (string name) { Engine.levelToLoad = name; }

		/// No browser here: prints and records the address.
		public static void OpenURL (string url)
		{
			Debug.Log("Opening " + url);
			Engine.openedURL = url;
		}
	}

	/// In memory; a missing key reads 0.
	public static class PlayerPrefs
	{
		public static int GetInt (string key)
		{
			int value;
			Engine.prefs.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt (string key, int value) { Engine.prefs[key] = value; }
		public static bool HasKey (string key) { return Engine.prefs.ContainsKey(key); }
		public static void DeleteAll () { Engine.prefs.Clear(); }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static bool fullScreen = true;
		/// <summary>
		/// Unity lists the display's supported full-screen modes here, but this stub gives one
		/// entry, the size last set.
		/// </summary>
		public static Resolution[] resolutions { get { return new[] { new Resolution { width = width, height = height } }; } }

		public static void SetResolution (int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class Cursor
	{
		/// <summary>
		/// The hotspot and cursor mode are ignored in this stub, which only records the texture,
		/// whereas Unity applies all three.
		/// </summary>
		public static void SetCursor (Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { Engine.cursor = texture; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine(message); }
	}

	/// Taken from this machine.
	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName; } }
		public static string deviceModel { get { return RuntimeInformation.OSDescription; } }
	}

	/// Makes its HTTP GET at once, so a coroutine that yields it goes on the next frame.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public readonly string error;

		public WWW (string url)
		{
			try
			{
				using (HttpResponseMessage answer = client.GetAsync(url).Result)
					if (!answer.IsSuccessStatusCode) error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}

		public static string EscapeURL (string s) { return Uri.EscapeDataString(s); }
	}
}
