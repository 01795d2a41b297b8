// Stands in for the Unity engine, which does not run here: its objects and components, with only
// the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool (Object o) { return o != null; }

		/// Copies a GameObject with its components into the scene.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			foreach (Component c in source.components)
				if (!(c is Transform)) copy.add((Component)c.MemberwiseClone());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			copy.SetActive(source.activeSelf);
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public void SetActive (bool value) { active = value; }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public Component GetComponent (Type type) { return components.Find(type.IsInstanceOfType); }

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T();
			add(c);
			return c;
		}

		internal void add (Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return (AudioSource)gameObject.GetComponent(typeof(AudioSource)); } }
	}

	/// Awake, Start and Update are the scripts' own: Engine.Frame finds them by name.
	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void StartCoroutine_Auto (IEnumerator routine) { Engine.start(routine); }
		public static void print (object message) { Debug.Log(message); }
	}

	/// No parenting: the local position is the position.
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		public Vector3 localPosition { get { return position; } set { position = value; } }
	}

	public class Renderer : Component
	{
		public Material material;
		public bool enabled = true;
	}

	public class Material : Object { public Texture mainTexture; }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { public float length; }
	public class Collider : Component { }

	/// Plays for the clip's length of game time.
	public class AudioSource : Component
	{
		public AudioClip clip;
		float end;

		public bool isPlaying { get { return Time.time < end; } }
		public void Play () { if (clip) end = Time.time + clip.length; }
	}

	/// Maps a screen point 1:1 onto x and y, looking along +z.
	public class Camera : Component
	{
		public static Camera main = new Camera();
		public Ray ScreenPointToRay (Vector3 position) { return new Ray(new Vector3(position.x, position.y, 0), new Vector3(0, 0, 1)); }
	}

	public static class Physics
	{
		/// Hits the nearest active object with a Collider whose box (position ± localScale / 2 on x
		/// and y) holds the ray.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			GameObject nearest = null;
			foreach (GameObject o in Engine.objects)
			{
				Vector3 at = o.transform.position, size = o.transform.localScale;
				if (o.activeSelf && o.GetComponent(typeof(Collider)) && Math.Abs(ray.origin.x - at.x) <= size.x / 2 && Math.Abs(ray.origin.y - at.y) <= size.y / 2
					&& (!nearest || at.z < nearest.transform.position.z)) nearest = o;
			}
			hitInfo = new RaycastHit { transform = nearest ? nearest.transform : null };
			return nearest;
		}
	}
}
