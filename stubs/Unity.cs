// A plain stand-in for the Unity engine, which is not on these machines: only the members that the
// game's scripts and the example call, under Unity's own names. Engine.Frame does the player's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Engine {
	class Routine { public IEnumerator e; public float wait; }
	static List<Routine> routines = new List<Routine>();
	internal static List<GameObject> objects = new List<GameObject>();

	internal static void Call(object o, string method) {
		o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(o, null);
	}

	static void Next(Routine r) {
		if (r.e.MoveNext()) {
			r.wait = r.e.Current is WaitForSeconds w ? w.seconds : 0;
		} else {
			routines.Remove(r);
		}
	}

	internal static void Start(IEnumerator e) {
		var r = new Routine { e = e };
		routines.Add(r);
		Next(r);
	}

	/// <summary>
	/// One frame: Update on each component of an active object, then each coroutine that is due.
	/// Returns how many coroutines are left.
	/// </summary>
	public static int Frame(float dt) {
		Time.deltaTime = dt;
		// Unlike Unity, no Start method is ever called, and components have no enabled flag: every
		// component of an active object gets Update.
		foreach (var go in objects.ToArray()) {
			if (go.activeInHierarchy) {
				foreach (var c in go.components.ToArray()) {
					Call(c, "Update");
				}
			}
		}
		foreach (var r in routines.ToArray()) {
			r.wait -= dt;
			if (r.wait <= 0) {
				Next(r);
			}
		}
		return routines.Count;
	}
}

namespace UnityEngine {
	public class SerializeField : Attribute {}

	public class GameObject {
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject() {
			transform = AddComponent<RectTransform>();
			Engine.objects.Add(this);
		}

		/// <summary>
		/// Only sets the flag: unlike Unity, no OnEnable or OnDisable runs, and coroutines already
		/// started keep running while the object is inactive.
		/// </summary>
		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			Engine.Call(c, "Awake");
			return c;
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(IEnumerator routine) {
			Engine.Start(routine);
		}
	}

	/// <summary>
	/// Turns about z only: a child's position follows its parents' turns.
	/// </summary>
	public class Transform : Component {
		/// <summary>
		/// Assigning parent here keeps localPosition, whereas Unity's parent setter keeps the world
		/// position.
		/// </summary>
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles;

		float angle { get { return localEulerAngles.z + (parent == null ? 0 : parent.angle); } }

		/// <summary>
		/// Ignores the parents' localScale, which Unity's world position includes.
		/// </summary>
		public Vector3 position {
			get {
				if (parent == null) {
					return localPosition;
				}
				double a = parent.angle * Math.PI / 180, c = Math.Cos(a), s = Math.Sin(a);
				Vector3 p = localPosition;
				return parent.position + new Vector3((float)(p.x * c - p.y * s), (float)(p.x * s + p.y * c), p.z);
			}
		}

		public void Rotate(Vector3 eulers) {
			localEulerAngles = localEulerAngles + eulers;
		}
	}

	public class RectTransform : Transform {}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 forward => new Vector3(0, 0, 1);

		public Vector3(float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return a + b * -1; }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static float Angle(Vector3 a, Vector3 b) {
			// A zero-length vector yields NaN here, while Unity returns 0.
			double dot = a.x * b.x + a.y * b.y + a.z * b.z;
			double cos = dot / Math.Sqrt((a.x * a.x + a.y * a.y + a.z * a.z) * (b.x * b.x + b.y * b.y + b.z * b.z));
			return (float)(Math.Acos(Math.Clamp(cos, -1, 1)) * 180 / Math.PI);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Mathf.Clamp01(t);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1) {
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public static Color Lerp(Color x, Color y, float t) {
			return new Color(Mathf.Lerp(x.r, y.r, t), Mathf.Lerp(x.g, y.g, t), Mathf.Lerp(x.b, y.b, t), Mathf.Lerp(x.a, y.a, t));
		}
	}

	public static class Mathf {
		public static float Clamp01(float t) { return Math.Clamp(t, 0, 1); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public static class Random {
		static System.Random rnd = new System.Random();
		public static int Range(int min, int max) { return rnd.Next(min, max); }
	}

	public struct Keyframe {
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	/// <summary>
	/// Straight lines between the keys, held flat beyond the first and last.
	/// </summary>
	public class AnimationCurve {
		Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		/// <summary>
		/// Unity interpolates between keys along cubic tangents, not straight lines, and a
		/// single-key curve here throws on keys[1].
		/// </summary>
		public float Evaluate(float t) {
			int i = 1;
			while (i < keys.Length - 1 && keys[i].time < t) {
				i++;
			}
			Keyframe a = keys[i - 1], b = keys[i];
			return Mathf.Lerp(a.value, b.value, (t - a.time) / (b.time - a.time));
		}
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction();

	public class UnityEvent {
		UnityAction calls;
		public void AddListener(UnityAction call) { calls += call; }
		public void RemoveAllListeners() { calls = null; }
		public void Invoke() { calls?.Invoke(); }
	}
}

namespace UnityEngine.UI {
	public class Button : MonoBehaviour {
		public Events.UnityEvent onClick = new Events.UnityEvent();
		public bool interactable = true;
	}

	public class Image : MonoBehaviour {
		public Color color = new Color(1, 1, 1);
	}

	public class Text : MonoBehaviour {
		public string text;
		public int fontSize;
	}
}

namespace UnityEngine.EventSystems {}
