// Stand-in for the Unity engine: only what the scripts and the player call.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine;

public class GameObject
{
	public static List<GameObject> scene = new();
	public string name;
	public bool active = true;
	public Transform transform = new();
	public List<Component> components = new();
	public GameObject(string name) { this.name = name; scene.Add(this); }
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public T AddComponent<T>() where T : Component, new() { T component = new T { gameObject = this }; components.Add(component); return component; }
}

public class Component
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
	public static void DestroyImmediate(GameObject obj) => GameObject.scene.Remove(obj);

	public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
	{
		GameObject copy = new GameObject(original.name);
		copy.transform = new Transform { position = position, rotation = rotation };
		foreach(Component component in original.components)
		{
			copy.components.Add((Component)component.MemberwiseClone());
			copy.components.Last().gameObject = copy;
		}
		return copy;
	}
}

public class MonoBehaviour : Component { }
public class TextMesh : Component { public string text; }
public class Collider : Component { }
public class Transform { public Vector3 position; public Quaternion rotation; public Transform parent; }
public struct Ray { public Vector3 origin; }
public struct RaycastHit { public Collider collider; }

public struct Vector3
{
	public float x, y, z;
	public static readonly Vector3 forward = new Vector3(0, 0, 1);
	public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
}

public struct Quaternion
{
	public float angle;
	public static readonly Quaternion identity;
	public static Quaternion AngleAxis(float angle, Vector3 axis) => new Quaternion { angle = angle*axis.z };
	public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { angle = (a.angle + b.angle) % 360 };
}

public class Camera { public static Camera main = new(); public Ray ScreenPointToRay(Vector3 point) => new Ray { origin = point }; }

public static class Physics
{
	/// <summary>
	/// Unity casts the ray into the scene, but this stub ignores direction and returns the first
	/// active collider whose x and y lie within 2 units of the ray origin.
	/// </summary>
	public static bool Raycast(Ray ray, out RaycastHit hit) => (hit.collider = GameObject.scene.Where(obj => obj.active).SelectMany(obj => obj.components.OfType<Collider>())
		.FirstOrDefault(collider => float.Hypot(ray.origin.x - collider.transform.position.x, ray.origin.y - collider.transform.position.y) <= 2)) != null;
}

public static class Random
{
	static System.Random generator = new();
	public static int Range(int min, int max) => generator.Next(min, max);
	public static float Range(float min, float max) => min + generator.NextSingle()*(max - min);
}

public static class Mathf { public static int Min(int a, int b) => a < b ? a : b; }
public enum KeyCode { Escape }

public static class Input
{
	public static bool escape, click;
	public static Vector3 mousePosition;
	/// <summary>
	/// The key argument is ignored: unlike Unity, any key asked for reports the typed esc line.
	/// </summary>
	public static bool GetKeyDown(KeyCode key) => escape;
	public static bool GetMouseButtonDown(int button) => button == 0 && click;
}

public static class Time { public static float deltaTime; }
public static class Application { public static bool quit; public static void Quit() => quit = true; }

public static class PlayerPrefs
{
	/// <summary>
	/// Unity keeps these values in its own preference store, while this stub reads and writes a
	/// file named by the key in the working directory.
	/// </summary>
	public static int GetInt(string key, int defaultValue = 0) => File.Exists(key) ? int.Parse(File.ReadAllText(key)) : defaultValue;
	public static void SetInt(string key, int value) => File.WriteAllText(key, value.ToString());
}
