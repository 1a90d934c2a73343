// Stand-in for the Unity engine (UnityEngine): a plain holder of the members the scripts and the
// host in example/ call. It renders nothing; the host runs the frames and feeds the input.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		// As in Unity, only components on active GameObjects are found.
		public static Object FindObjectOfType(Type type)
		{
			return GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public class GameObject : Object
	{
		// The GameObjects of the loaded scene, in the order they were made.
		public static readonly List<GameObject> scene = new List<GameObject>();
		public readonly List<Component> components = new List<Component>();
		public string name;
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component
	{
		public Vector3 position, localPosition, eulerAngles, localEulerAngles;
		public Transform parent;
		public Quaternion localRotation
		{
			get { return new Quaternion { eulerAngles = localEulerAngles }; }
			set { localEulerAngles = value.eulerAngles; }
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	// Holds the rotation as Euler angles, which is all the scripts set and read.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
		public static float Round(float f) { return (float)Math.Round(f); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		// The maximum is excluded, as in Unity.
		public static int Range(int min, int max) { return random.Next(min, max); }
		// The maximum is included, as in Unity.
		public static float Range(float min, float max) { return min + (max - min) * random.Next(0, (1 << 24) + 1) / (1 << 24); }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public enum KeyCode { F5 }

	public static class Input
	{
		public static Vector3 mousePosition;
		// The keys that went down in this frame; the host clears it after each frame.
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}

	public struct Resolution { public int width, height; }

	public static class Screen
	{
		public static int width, height;
		public static bool fullScreen;
		// The monitor's resolution.
		public static Resolution currentResolution { get { return new Resolution { width = 1920, height = 1080 }; } }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		// The scene asked for by LoadLevel; the host loads it after the frame.
		public static string requestedLevel;

		public static void LoadLevel(string name)
		{
			GameObject.scene.Clear();
			requestedLevel = name;
		}
	}

	// A device: there is none here, so it says what it would do.
	public static class Handheld
	{
		public static void Vibrate() { Console.WriteLine("Handheld: the device vibrates"); }
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
