// A plain stand-in for the Unity engine: only what src/ and example/ call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public class Object
{
	public string name;
}

public class GameObject : Object
{
	internal static List<GameObject> all = new();
	internal List<Component> components = new();
	public Transform transform;
	public bool activeSelf { get; private set; } = true;

	public GameObject(string name)
	{
		(this.name, this.transform) = (name, this.AddComponent<Transform>());
		GameObject.all.Add(this);
	}

	public void SetActive(bool value)
	{
		// Only deactivation sends a message here; SetActive(true) calls no OnEnable, unlike Unity,
		// which does.
		if (this.activeSelf && !value) this.components.ForEach(c => Host.Call(c, "OnDisable"));
		this.activeSelf = value;
	}

	public T AddComponent<T>() where T : Component, new()
	{
		T component = new T { gameObject = this };
		this.components.Add(component);
		Host.Call(component, "Awake");
		return component;
	}

	public T GetComponent<T>() => this.components.OfType<T>().FirstOrDefault();
	public static GameObject Find(string name) => GameObject.all.FirstOrDefault(g => g.activeSelf && g.name == name);
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => this.gameObject.transform;
	public T GetComponent<T>() => this.gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
	internal bool started;
	/// <summary>
	/// Writes to standard output here, where Unity sends it through Debug.Log; the tests capture it
	/// with Console.SetOut.
	/// </summary>
	public void print(object message) => Console.WriteLine(message);
}

public class Transform : Component
{
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;
	private Transform m_Parent;
	private Vector3 parentPosition => this.m_Parent?.position ?? default;
	private Quaternion parentRotation => this.m_Parent?.rotation ?? Quaternion.identity;

	public Vector3 position
	{
		get => this.parentPosition + this.parentRotation * this.localPosition;
		set => this.localPosition = Quaternion.Inverse(this.parentRotation) * (value - this.parentPosition);
	}

	public Quaternion rotation
	{
		get => this.parentRotation * this.localRotation;
		set => this.localRotation = Quaternion.Inverse(this.parentRotation) * value;
	}

	public Transform parent
	{
		get => this.m_Parent;
		set
		{
			(Vector3 position, Quaternion rotation) = (this.position, this.rotation);
			this.m_Parent = value;
			(this.position, this.rotation) = (position, rotation);
		}
	}

	public Vector3 forward => this.rotation * Vector3.forward;
	public void Translate(Vector3 translation) => this.position += this.rotation * translation;
	public void Rotate(Vector3 eulers) => this.localRotation *= Quaternion.Euler(eulers);
}

public struct Vector3(float x, float y, float z)
{
	public float x = x, y = y, z = z;
	public static Vector3 forward => new(0f, 0f, 1f);
	internal N.Vector3 n => new(this.x, this.y, this.z);
	internal static Vector3 From(N.Vector3 v) => new(v.X, v.Y, v.Z);
	public static Vector3 operator *(Vector3 a, float d) => Vector3.From(a.n * d);
	public static Vector3 operator +(Vector3 a, Vector3 b) => Vector3.From(a.n + b.n);
	public static Vector3 operator -(Vector3 a, Vector3 b) => Vector3.From(a.n - b.n);
	public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a.n, b.n);
	public override string ToString() => (N.Vector3.Round(this.n * 100f) / 100f + N.Vector3.Zero).ToString("F2");
}

public struct Quaternion(N.Quaternion q)
{
	private N.Quaternion q = q;
	public static Quaternion identity => new(N.Quaternion.Identity);
	public static Quaternion Euler(Vector3 e) => new(N.Quaternion.CreateFromYawPitchRoll(e.y * MathF.PI / 180f, e.x * MathF.PI / 180f, e.z * MathF.PI / 180f));
	public static Quaternion Inverse(Quaternion r) => new(N.Quaternion.Inverse(r.q));
	public static Quaternion operator *(Quaternion a, Quaternion b) => new(a.q * b.q);
	public static Vector3 operator *(Quaternion r, Vector3 v) => Vector3.From(N.Vector3.Transform(v.n, r.q));
}

public struct Color
{
	public float r, g, b;
	public static Color green => new() { g = 1f };
	public static Color red => new() { r = 1f };
}

public struct LayerMask;

public enum KeyCode { Space }

public enum CursorLockMode { None, Locked }

public static class Input
{
	public static Dictionary<string, float> axes = new();
	public static HashSet<KeyCode> keys = new();
	public static float GetAxis(string axisName) => Input.axes.GetValueOrDefault(axisName);
	public static bool GetKey(KeyCode key) => Input.keys.Contains(key);
}

public static class Time
{
	/// <summary>
	/// Fixed at 0.02 here, so each Frame is 0.02 seconds; in Unity deltaTime is the length of the
	/// last frame.
	/// </summary>
	public static float deltaTime => 0.02f;
	public static float time;
}

public static class Cursor
{
	public static CursorLockMode lockState;
	public static bool visible = true;
}

public class Rigidbody : Component
{
	public bool isKinematic;
}

// An axis-aligned box around the object.
public class Collider : Component
{
	public bool isTrigger;
	public Vector3 size = new(1f, 1f, 1f);
}

public class Collision;

public class ParticleSystem : Component;

public class AudioClip : Object
{
	public float length;
	public bool LoadAudioData() => true;
}

// Play loops until Pause; a one-shot lasts its clip's length.
public class AudioSource : Component
{
	public float pitch = 1f, volume = 1f;
	public AudioClip clip;
	private bool m_Playing, m_Paused;
	private float m_OneShotEnd;
	public bool isPlaying => !this.m_Paused && (this.m_Playing || Time.time < this.m_OneShotEnd);
	public void Play() => (this.m_Playing, this.m_Paused) = (true, false);
	public void Pause() => this.m_Paused = true;
	public void UnPause() => this.m_Paused = false;
	public void PlayOneShot(AudioClip clip) => this.m_OneShotEnd = Time.time + clip.length;
}

public static class Host
{
	private static HashSet<(Collider, Collider)> touching = new();

	internal static void Call(Component target, string message, params object[] args) =>
		target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);

	private static List<T> Active<T>() => GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToList();

	private static void Send(string message) => Host.Active<MonoBehaviour>().ForEach(s => Host.Call(s, message));

	public static void Frame()
	{
		Host.Active<MonoBehaviour>().Where(s => !s.started).ToList().ForEach(s => { s.started = true; Host.Call(s, "Start"); });
		// Exactly one FixedUpdate per Frame here; Unity may run none or several per frame.
		Host.Send("FixedUpdate");
		List<Collider> colliders = Host.Active<Collider>();
		// Any two overlapping colliders raise enter messages here with no Rigidbody needed, unlike
		// Unity, which needs one on either object.
		HashSet<(Collider, Collider)> touching = colliders.SelectMany(a => colliders.Where(b => b != a && N.Vector3.LessThanOrEqualAll(N.Vector3.Abs((a.transform.position - b.transform.position).n), ((a.size + b.size) * 0.5f).n)).Select(b => (a, b))).ToHashSet();
		foreach ((Collider a, Collider b) in touching.Except(Host.touching))
		{
			bool trigger = a.isTrigger || b.isTrigger;
			a.gameObject.components.ForEach(s => Host.Call(s, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? b : new Collision()));
		}
		Host.touching = touching;
		Host.Send("Update");
		Time.time += Time.deltaTime;
	}

	public static void Clear()
	{
		(Cursor.lockState, Cursor.visible, Time.time) = (CursorLockMode.None, true, 0f);
		GameObject.all.Clear();
	}
}
