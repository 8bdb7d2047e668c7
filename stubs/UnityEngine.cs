// Stand-in for UnityEngine, the Unity engine, which no registry serves and which is not rebuilt
// here. It holds only the members that the game's scripts, the example host and the tests call.
// There is no renderer, physics or scene file: the example host builds the scenes, runs Awake,
// Start and Update on their objects, and loads the level that Application.LoadLevel asks for.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object {

		public virtual string name { get; set; }

		/// <summary>
		/// Copies the component's GameObject with the fields of each of its components, as Unity
		/// copies a prefab, and returns the copy's counterpart of the component.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Component
		{
			GameObject source = original.gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.SetActive(source.activeSelf);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localEulerAngles = source.transform.localEulerAngles;
			T result = null;
			foreach(Component part in source.components)
			{
				Component clone = (Component)part.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				if(part == original)
				{
					result = (T)clone;
				}
			}
			return result;
		}

		/// <summary>
		/// Removes a component from its GameObject.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Component component = (Component)obj;
			component.gameObject.components.Remove(component);
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		/// <summary>
		/// A component's name is its GameObject's, as in Unity.
		/// </summary>
		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	/// <summary>
	/// No parenting: local position and angles are the object's only ones.
	/// </summary>
	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
	}

	public sealed class GameObject : Object {

		internal List<Component> components = new List<Component>();
		public Transform transform = new Transform();
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach(Component component in components)
			{
				if(component is T)
				{
					return (T)component;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Calls the method of that name with no parameters, private ones too, on each component
		/// that has one, as Unity does. Components added or removed meanwhile are not called.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach(Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
				if(method != null)
				{
					method.Invoke(component, null);
				}
			}
		}
	}

	public struct Vector3 {

		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			float dx = a.x - b.x;
			float dy = a.y - b.y;
			float dz = a.z - b.z;
			return (float)System.Math.Sqrt(dx * dx + dy * dy + dz * dz);
		}

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public static class Debug {
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}

	public static class Random {

		private static System.Random random = new System.Random();

		/// <summary>
		/// From min up to max, max left out.
		/// </summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public sealed class Camera : Behaviour {

		/// <summary>
		/// The camera made last stands for the scene's main camera.
		/// </summary>
		public static Camera main;

		public Camera()
		{
			main = this;
		}
	}

	/// <summary>
	/// The host sets deltaTime for each frame: its length times timeScale.
	/// </summary>
	public static class Time {
		public static float timeScale = 1f;
		public static float deltaTime;
	}

	public enum RuntimePlatform {
		LinuxPlayer = 0,
		Android,
		IPhonePlayer,
	}

	public static class Application {

		/// <summary>
		/// LinuxPlayer, the machine this runs on, unless a host sets another.
		/// </summary>
		public static RuntimePlatform platform;

		/// <summary>
		/// The level asked for and not loaded yet. The host loads it once the click or frame that
		/// asked is done, as Unity does at the end of the frame.
		/// </summary>
		public static string levelToLoad;

		public static void LoadLevel(string name)
		{
			levelToLoad = name;
		}
	}

	/// <summary>
	/// Kept in memory for the life of the process.
	/// </summary>
	public static class PlayerPrefs {

		private static Dictionary<string, int> ints = new Dictionary<string, int>();
		private static Dictionary<string, string> strings = new Dictionary<string, string>();

		public static int GetInt(string key)
		{
			int value;
			ints.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static string GetString(string key)
		{
			string value;
			return strings.TryGetValue(key, out value) ? value : string.Empty;
		}

		public static void SetString(string key, string value)
		{
			strings[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
			strings.Clear();
		}
	}
}
