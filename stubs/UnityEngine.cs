// Stand-in for the Unity engine, which can't be had here: only the members that are called. The
// host sets the input and sends the engine's calls through SendMessage.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		// Nothing to free, and no scene is unloaded.
		public static void Destroy(Object obj){
		}

		public static void DontDestroyOnLoad(Object target){
		}

		/// <summary>
		/// Only null tests false here; in Unity a destroyed object does too, but this stub's
		/// Destroy does nothing.
		/// </summary>
		public static implicit operator bool(Object obj){
			return obj != null;
		}
	}

	public class GameObject : Object {
		List<Component> components = new List<Component>();

		public GameObject(){
			AddComponent<Transform>();
		}

		/// <summary>
		/// Unity runs Awake inside AddComponent; this stub runs nothing, so the host sends Awake
		/// and Start itself.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach(Component component in components){
				if(component is T){
					return (T)component;
				}
			}
			return null;
		}

		// Calls the named method, private ones too, on each component that has it.
		public void SendMessage(string methodName, params object[] args){
			foreach(Component component in components){
				// A component without the method is skipped silently, whereas Unity by default
				// logs an error when no component receives the message.
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if(method != null){
					method.Invoke(component, args);
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.GetComponent<Transform>(); }
		}

		public Rigidbody rigidbody {
			get { return gameObject.GetComponent<Rigidbody>(); }
		}
	}

	public class Transform : Component {
		public Quaternion rotation = Quaternion.identity;
	}

	public class Rigidbody : Component {
		public bool freezeRotation;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Camera : Behaviour {
	}

	public static class Input {
		public static List<string> keysHeld = new List<string>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKey(string name){
			return keysHeld.Contains(name);
		}

		public static float GetAxis(string axisName){
			float value;
			// An unset axis gives 0 here, while Unity throws for an axis that is not set up in its
			// input settings.
			axes.TryGetValue(axisName, out value);
			return value;
		}
	}

	public static class Application {
		public static string loadedLevelName = "";

		// No scene is loaded: the name asked for is kept.
		public static void LoadLevel(string name){
			loadedLevelName = name;
		}
	}

	public static class Mathf {
		public const float Deg2Rad = (float)System.Math.PI / 180F;

		public static float Clamp(float value, float min, float max){
			return System.Math.Min(System.Math.Max(value, min), max);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static readonly Vector3 up = new Vector3(0F, 1F, 0F);
		public static readonly Vector3 left = new Vector3(-1F, 0F, 0F);
		public static readonly Vector3 back = new Vector3(0F, 0F, -1F);
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w){
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static readonly Quaternion identity = new Quaternion(0F, 0F, 0F, 1F);

		// Rotation of angle radians about a unit axis.
		public static Quaternion AxisAngle(Vector3 axis, float angle){
			float s = (float)System.Math.Sin(angle / 2F);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)System.Math.Cos(angle / 2F));
		}

		// Hamilton product: rotating by a * b applies b first, then a.
		public static Quaternion operator *(Quaternion a, Quaternion b){
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
	}

	public class RenderTexture : Object {
		public int width;
		public int height;

		// No pixels: only the size.
		public RenderTexture(int width, int height, int depth){
			this.width = width;
			this.height = height;
		}

		public static RenderTexture GetTemporary(int width, int height, int depth){
			return new RenderTexture(width, height, depth);
		}

		public static void ReleaseTemporary(RenderTexture temp){
		}
	}

	// Keeps the values handed to the shader.
	public class Material : Object {
		Dictionary<string, object> values = new Dictionary<string, object>();

		public void SetFloat(string name, float value){
			values[name] = value;
		}

		public float GetFloat(string name){
			return (float)values[name];
		}

		public void SetVector(string name, Vector3 value){
			values[name] = value;
		}

		public Vector3 GetVector(string name){
			return (Vector3)values[name];
		}

		public void SetTexture(string name, RenderTexture value){
			values[name] = value;
		}

		public RenderTexture GetTexture(string name){
			return (RenderTexture)values[name];
		}
	}
}
