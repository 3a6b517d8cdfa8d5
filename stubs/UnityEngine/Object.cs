// A stand-in for the Unity engine: objects, components and scripts of the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		// A destroyed object equals null, as the engine's does.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			// Only the name with (Clone), the tag, position and rotation are copied, so the copy
			// has no components or children besides its Transform, unlike Unity, whose Instantiate
			// copies the whole object.
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj) => Destroy(obj, 0);

		public static void Destroy(Object obj, float t) => Engine.removals.Add((obj, Engine.now + t));
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Awake and Start wait for the next frame of Engine.Run in this stub, unlike Unity,
			// which calls Awake inside AddComponent on an active object.
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		// Calls the method on each script of the object; false when none has it.
		internal bool Send(string methodName, params object[] args)
		{
			bool received = false;
			foreach(MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
			{
				received |= script.Call(methodName, args);
			}
			return received;
		}

		public void SendMessage(string methodName)
		{
			if(!Send(methodName))
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name) => Engine.scene.Find(g => g.name == name);

		public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.Find(g => g.tag == tag);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.FindAll(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			if(Find(methodName) == null)
			{
				Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
				return;
			}
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Engine.now + time, rate = repeatRate });
		}

		MethodInfo Find(string methodName, params Type[] types) => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, types, null);

		// Calls a method by name, public or not, as the engine does; false when the script has none.
		internal bool Call(string methodName, params object[] args)
		{
			MethodInfo method = Find(methodName, Array.ConvertAll(args, a => a.GetType()));
			method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
			return method != null;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Place and turn are kept relative to the parent, so a child moves with its owner.
		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 oldPosition = position;
				Quaternion oldRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = oldPosition;
				rotation = oldRotation;
			}
		}

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 up => rotation * Vector3.up;

		/// <summary>
		/// Matches a direct child's name only; Unity's Find also takes a path such as "a/b" through
		/// the hierarchy.
		/// </summary>
		public Transform Find(string name) => children.Find(c => c.name == name);

		public Transform FindChild(string name) => Find(name);

		public void LookAt(Transform target) => LookAt(target.position);

		// Turns forward to the point with world up kept up: a turn about y, then a tilt about x.
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if(d.magnitude > 0)
			{
				rotation = Quaternion.Euler(new Vector3(-(float)Math.Asin(d.y / d.magnitude) * Mathf.Rad2Deg, (float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0));
			}
		}

		public void Rotate(Vector3 eulerAngles) => rotation *= Quaternion.Euler(eulerAngles);

		public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

		public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;
	}
}
