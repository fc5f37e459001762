// A plain stand-in for the Unity engine, the host of the game's scripts, which is not rebuilt here:
// only the members that src/ and examples/Level call, and Engine.Frame, the engine's part of a frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
	}

	public struct Quaternion {
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Time {
		public static float time { get; internal set; }
	}

	public class Object {
		public string name;

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		// Active objects only, and the components on them.
		public static T[] FindObjectsOfType<T>() where T : Object =>
			GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components.Prepend<Object>(o)).OfType<T>().ToArray();
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new();
		internal List<Component> components = new();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public static GameObject FindWithTag(string tag) => all.Find(o => o.activeSelf && o.tag == tag);

		public static GameObject Find(string name) => all.Find(o => o.activeSelf && o.name == name);

		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
				script.Call(methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
	}

	public class Collider : Component {
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		// There is no speaker: the clip's name is printed instead.
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("AudioSource plays " + clip.name);
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => Engine.invokes.Add((Time.time + time, this, methodName));

		// Calls the script's method of that name, private ones too, where it has one.
		internal void Call(string methodName, params object[] args) =>
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
	}

	public static class Engine {
		internal static List<(float due, MonoBehaviour script, string methodName)> invokes = new();

		// Awake, Start and Update for the scripts on active objects, then time moves on, kept to whole
		// milliseconds, and the Invoke calls that are due run.
		public static void Frame(float seconds)
		{
			foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
				if (!script.awoken) { script.awoken = true; script.Call("Awake"); }
			foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
				if (script.awoken && !script.started) { script.started = true; script.Call("Start"); }
			foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
				if (script.started) script.Call("Update");
			Time.time = (float)Math.Round(Time.time + seconds, 3);
			foreach (var due in invokes.Where(i => i.due <= Time.time).ToList()) {
				invokes.Remove(due);
				due.script.Call(due.methodName);
			}
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}
}
