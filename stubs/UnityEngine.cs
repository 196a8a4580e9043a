// Stand-in for the Unity engine: called members, and the engine's part in them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
	public static List<GameObject> scene = new();
	static List<(float at, Action run)> due = new();

	internal static void At(float delay, Action run) => due.Add((Time.time + delay, run));

	public static void Step(float deltaTime)
	{
		var waiting = due.ToArray();
		Time.deltaTime = deltaTime;
		Time.time += deltaTime;
		foreach (var b in scene.ToArray().SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(b => b.gameObject.activeSelf && b.enabled))
		{
			if (!b.started)
			{
				b.started = true;
				b.Call("Start");
			}
			b.Call("Update");
		}
		foreach (var d in waiting.Where(d => d.at <= Time.time))
		{
			due.Remove(d);
			d.run();
		}
	}
}

public static class Time
{
	public static float time, deltaTime;
}

public class Object
{
	public string name;

	/// <summary>
	/// A destroyed object still tests true here, because Destroy only deactivates it and drops it
	/// from the scene. In Unity a destroyed object tests false.
	/// </summary>
	public static implicit operator bool(Object o) => o != null;

	public static void Destroy(GameObject obj, float t) => Engine.At(t, () =>
	{
		obj.SetActive(false);
		Engine.scene.Remove(obj);
	});

	/// <summary>
	/// The rotation argument is ignored and the copy is always set active. Unity applies the
	/// rotation and copies the original's active state.
	/// </summary>
	public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
	{
		var copy = new GameObject(original.name + "(Clone)");
		foreach (var c in original.components.Skip(1)) // not its Transform
		{
			copy.Add((Component)c.MemberwiseClone());
		}
		copy.transform.position = position;
		copy.SetActive(true);
		return copy;
	}
}

public class GameObject : Object
{
	public string tag;
	public bool activeSelf;
	public Transform transform;
	internal List<Component> components = new();

	// starts inactive, as in a scene being loaded
	public GameObject(string name)
	{
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.scene.Add(this);
	}

	public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

	internal Component Add(Component c)
	{
		c.gameObject = this;
		components.Add(c);
		return c;
	}

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

	public void SetActive(bool value)
	{
		if (activeSelf != value)
		{
			activeSelf = value;
			components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList().ForEach(b => b.Call(value ? "OnEnable" : "OnDisable"));
		}
	}

	/// <summary>
	/// The options argument is ignored, and a missing method is skipped silently. Unity logs an
	/// error for a message with no receiver unless DontRequireReceiver is passed.
	/// </summary>
	public void SendMessage(string method, object value = null, SendMessageOptions options = 0) => components.ForEach(c => c.Call(method, value));
}

public enum SendMessageOptions { DontRequireReceiver }

public class Component : Object
{
	public GameObject gameObject;

	public Transform transform => gameObject.transform;

	public string tag => gameObject.tag;

	internal object Call(string method, object value = null)
	{
		var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		return m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
	}
}

public class MonoBehaviour : Component
{
	public bool enabled = true;
	internal bool started;

	public void Invoke(string method, float time) => Engine.At(time, () => Call(method));

	public void StartCoroutine(string method) => StartCoroutine((IEnumerator)Call(method));

	/// <summary>
	/// On an inactive object the routine is silently skipped, where Unity reports an error.
	/// </summary>
	public void StartCoroutine(IEnumerator routine)
	{
		if (gameObject.activeSelf && routine.MoveNext())
		{
			Engine.At((routine.Current as WaitForSeconds)?.seconds ?? 0f, () => StartCoroutine(routine));
		}
	}
}

public record WaitForSeconds(float seconds);

public class Transform : Component
{
	public Vector3 position, localScale;
	public Quaternion rotation;

	public Vector3 localPosition { get => position; set => position = value; }

	public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation.eulerAngles = value; }

	public void LookAt(Vector3 worldPosition)
	{
		var d = worldPosition + position * -1f;
		eulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)), MathF.Atan2(d.x, d.z), 0f) * Mathf.Rad2Deg;
	}

	// along its facing only
	public void Translate(Vector3 translation)
	{
		float p = eulerAngles.x / Mathf.Rad2Deg, w = eulerAngles.y / Mathf.Rad2Deg;
		position += new Vector3(MathF.Cos(p) * MathF.Sin(w), -MathF.Sin(p), MathF.Cos(p) * MathF.Cos(w)) * translation.z;
	}
}

public record struct Vector3(float x, float y, float z)
{
	public static Vector3 up = new(0f, 1f, 0f), forward = new(0f, 0f, 1f);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public struct Quaternion
{
	public Vector3 eulerAngles;
	public static Quaternion identity;
}

public static class Mathf
{
	public const float Rad2Deg = 180f / MathF.PI;

	public static float PingPong(float t, float length) => length - MathF.Abs(t % (length * 2f) - length);

	public static float Max(float a, float b) => MathF.Max(a, b);
}

public static class Random
{
	public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

// a colour is its name
public enum Color { white, red, blue, green, magenta }

public class Material : Object
{
	public Color color;
}

public class Renderer : Component
{
	public Material material = new();
}

public class MeshRenderer : Renderer { }

public class SkinnedMeshRenderer : Renderer { }

public class Collider : Component
{
	public bool enabled = true;
}

public class BoxCollider : Collider
{
	public Vector3 size;
}

public class ParticleEmitter : Component
{
	public float maxEnergy;
}

public class AudioClip : Object { }

public static class AudioSource
{
	public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("audio: " + clip.name);
}
