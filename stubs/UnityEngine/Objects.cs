// Stand-in for the Unity engine: objects, components, transforms and behaviours.
// A GameObject lives in the engine's world from its creation until the next level load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// A destroyed object compares equal to null, as in Unity.
		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b)
			{
				return !a && !b;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object o)
		{
			return base.Equals(o);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		// Clones the object, its children and components, named <name>(Clone), and wakes the clone.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject clone = source.CloneTree(null);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.Wake();
			if (original is GameObject)
			{
				return clone as T;
			}
			return (T)(Object)clone.components[source.components.IndexOf((Component)(Object)original)];
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;

		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;

		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value)
			{
				return;
			}
			// No OnEnable or OnDisable is sent either way, where Unity sends them to the
			// behaviours whose object changes state.
			active = value;
			if (value && activeInHierarchy)
			{
				Wake();
			}
			else if (!value)
			{
				Engine.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy)
			{
				c.Awaken();
			}
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			Collect(found, includeInactive);
			return found.ToArray();
		}

		private void Collect<T>(List<T> found, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
			{
				return;
			}
			found.AddRange(components.OfType<T>());
			foreach (Transform child in transform.children)
			{
				child.gameObject.Collect(found, includeInactive);
			}
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// Any tag string is accepted and simply matches nothing, where Unity throws when the
			// tag is not defined in the project.
			return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}

		// Calls Awake on the behaviours of this object and its children that are active and not yet awake.
		internal void Wake()
		{
			if (!activeInHierarchy)
			{
				return;
			}
			foreach (Component c in components.ToArray())
			{
				c.Awaken();
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.Wake();
			}
		}

		internal GameObject CloneTree(Transform parent)
		{
			GameObject clone = new GameObject(name) { active = active, tag = tag, layer = layer };
			clone.transform.parentTransform = parent;
			parent?.children.Add(clone.transform);
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localRotation = transform.localRotation;
			clone.transform.localScale = transform.localScale;
			foreach (Component c in components.Where(c => c != transform))
			{
				clone.components.Add(c.CloneFor(clone));
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.CloneTree(clone.transform);
			}
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return gameObject.GetComponentsInChildren<T>(includeInactive);
		}

		internal virtual void Awaken() { }

		internal virtual Component CloneFor(GameObject owner)
		{
			// MemberwiseClone copies fields as they stand, so a field pointing into the cloned
			// tree still points at the original and a list field is shared, where Unity points
			// such references at the clone's own objects and copies serialized lists.
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake;
		internal bool started;

		// Gets Start, Update, FixedUpdate and OnGUI: enabled, on an object active in the hierarchy.
		internal bool Runs => enabled && !destroyed && gameObject.activeInHierarchy;

		internal override void Awaken()
		{
			if (!awake)
			{
				awake = true;
				Engine.Send(this, "Awake", null);
			}
		}

		internal override Component CloneFor(GameObject owner)
		{
			MonoBehaviour b = (MonoBehaviour)base.CloneFor(owner);
			b.awake = false;
			b.started = false;
			return b;
		}

		// Runs the routine to its first yield at once; the engine resumes it each frame after.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// The routine starts even when its object is inactive, where Unity refuses with an
			// error that the object is inactive.
			Engine.Routine r = new Engine.Routine { owner = this, body = routine };
			if (Engine.Advance(r))
			{
				Engine.routines.Add(r);
			}
			return new Coroutine();
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public sealed class Coroutine { }

	public class YieldInstruction { }

	// Waits scaled time, so it never ends while Time.timeScale is 0.
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		internal Transform() { }

		public Vector3 localPosition { get; set; } = Vector3.zero;
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public int childCount => children.Count;

		public Transform GetChild(int index)
		{
			return children[index];
		}

		// Keeps the world position and rotation, as Unity does by default.
		public void SetParent(Transform newParent)
		{
			Vector3 p = position;
			Quaternion r = rotation;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			position = p;
			rotation = r;
		}

		public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
			set { localPosition = parent == null ? value : Divide(Quaternion.Inverse(parent.rotation) * (value - parent.position), parent.lossyScale); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		private static Vector3 Divide(Vector3 v, Vector3 s)
		{
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		// Moves along the transform's own axes.
		public void Translate(Vector3 translation)
		{
			position += TransformDirection(translation);
		}

		// Turns about the transform's own axes: z, then x, then y degrees.
		public void Rotate(Vector3 eulers)
		{
			localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 0)
			{
				rotation = Quaternion.LookRotation(d);
			}
		}
	}
}
