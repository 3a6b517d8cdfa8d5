// A stand-in for the Unity engine: renderers, animators, bodies, colliders and cameras.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Material
	{
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Color color = new Color(1, 1, 1, 1);
		public Texture mainTexture;

		public void SetTextureOffset(string name, Vector2 offset) => offsets[name] = offset;

		public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 offset) ? offset : Vector2.zero;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };
		public Material material => materials[0];
	}

	// Plays no clips: it only holds the parameters.
	public class Animator : Component
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		Dictionary<string, float> floats = new Dictionary<string, float>();
		public float speed = 1;

		public void SetBool(string name, bool value) => bools[name] = value;

		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

		public void SetFloat(string name, float value) => floats[name] = value;
	}

	// Mass 1; a body that is not kinematic moves by its velocity every fixed step.
	public class Rigidbody : Component
	{
		/// <summary>
		/// This stub applies no gravity, unlike Unity, where a new Rigidbody uses gravity by
		/// default.
		/// </summary>
		internal Vector3 velocity;
		public bool isKinematic;

		public void AddForce(Vector3 force) => velocity += force * Engine.fixedStep;
	}

	// An axis-aligned box centred on its object, as large as the object's localScale.
	public class Collider : Component
	{
		bool Overlaps(Collider other)
		{
			Vector3 d = other.transform.position - transform.position, size = (transform.localScale + other.transform.localScale) / 2;
			return Math.Abs(d.x) < size.x && Math.Abs(d.y) < size.y && Math.Abs(d.z) < size.z;
		}

		// The distance at which the ray enters the box, or -1 when it misses it or starts inside.
		internal float Enter(Vector3 origin, Vector3 direction)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for(int i = 0; i < 3; i++)
			{
				float centre = transform.position[i] - origin[i], half = transform.localScale[i] / 2;
				if(direction[i] == 0)
				{
					if(Math.Abs(centre) > half)
					{
						return -1;
					}
					continue;
				}
				float a = (centre - half) / direction[i], b = (centre + half) / direction[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			return near <= far && near > 0 ? near : -1;
		}

		internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		internal static void Touch(Collider a, Collider b, string message)
		{
			a.gameObject.Send(message, new Collision { collider = b });
			b.gameObject.Send(message, new Collision { collider = a });
		}

		internal static void Contacts()
		{
			contacts.RemoveWhere(c => c.Item1.destroyed || c.Item2.destroyed);
			List<Collider> colliders = Engine.All<Collider>();
			for(int i = 0; i < colliders.Count; i++)
			{
				for(int j = i + 1; j < colliders.Count; j++)
				{
					var pair = (colliders[i], colliders[j]);
					bool touching = colliders[i].Overlaps(colliders[j]);
					// Any two overlapping colliders get OnCollisionEnter and OnCollisionExit here,
					// even with no Rigidbody on either, unlike Unity, which sends collision
					// messages only when one of them has a non-kinematic Rigidbody.
					if(touching && contacts.Add(pair))
					{
						Touch(colliders[i], colliders[j], "OnCollisionEnter");
					}
					else if(!touching && contacts.Remove(pair))
					{
						Touch(colliders[i], colliders[j], "OnCollisionExit");
					}
				}
			}
		}
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject => collider.gameObject;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		internal static void Step()
		{
			foreach(Rigidbody body in Engine.All<Rigidbody>().Where(b => !b.isKinematic))
			{
				body.transform.position += body.velocity * Engine.fixedStep;
			}
			Collider.Contacts();
		}

		// True with the nearest collider the ray meets within maxDistance.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			direction = direction.normalized;
			foreach(Collider collider in Engine.All<Collider>())
			{
				float distance = collider.Enter(origin, direction);
				if(distance > 0 && distance <= maxDistance)
				{
					maxDistance = distance;
					hitInfo.transform = collider.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public class Camera : Component
	{
		public static Camera main => Engine.All<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

		// A 60 degree perspective: x and y 0 to 1 across the view, z the distance ahead.
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float width = 2 * p.z * (float)Math.Tan(Math.PI / 6);
			return new Vector3(0.5f + p.x / width, 0.5f + p.y / width, p.z);
		}
	}
}
