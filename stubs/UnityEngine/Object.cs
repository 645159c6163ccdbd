// Stands in for the Unity engine: objects, components and the transform hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>The components of this type on objects active in the hierarchy, in the order the objects were made.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			Component[] found = Engine.objects.Where(o => o.activeInHierarchy)
				.SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
			Object[] result = (Object[])Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return result;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return (T[])FindObjectsOfType(typeof(T));
		}

		/// <summary>
		/// Only a GameObject can be copied here, and the copy keeps the same name; Unity's
		/// Instantiate takes any Object and adds (Clone) to the name.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			return ((GameObject)original).Copy(null);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Transform transform => (Transform)components[0];
		public Renderer renderer => GetComponent<Renderer>();
		public Collider2D collider2D => GetComponent<Collider2D>();

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		/// <summary>
		/// Matches the whole name only; Unity's Find also accepts a path with slashes.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name) { activeSelf = activeSelf };
			copy.components = components.Select(c => c.Copy(copy)).ToList();
			copy.transform.parent = parent;
			foreach (GameObject child in Engine.objects.Where(o => o.transform.parent == transform).ToList())
				child.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public Collider2D collider2D => gameObject.collider2D;

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Copy(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		internal override Component Copy(GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy(owner);
			copy.started = false;
			return copy;
		}
	}

	/// <summary>Position and scale only; the parents' scale and position apply to the world values.</summary>
	public class Transform : Component
	{
		/// <summary>
		/// Setting this field keeps localPosition and localScale, so the world position moves with
		/// the new parent; Unity's parent setter keeps the world position instead.
		/// </summary>
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Vector3 lossyScale => parent == null ? localScale : Scale(parent.lossyScale, localScale);

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + Scale(parent.lossyScale, localPosition);
			set
			{
				if (parent == null) {
					localPosition = value;
					return;
				}
				Vector3 offset = value - parent.position, scale = parent.lossyScale;
				localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
			}
		}

		internal static Vector3 Scale(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}
	}
}
