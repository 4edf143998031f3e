// Stand-in for the Unity engine's object model: objects, components and behaviours, with only the
// members the game's scripts call. StandIn.Host runs them frame by frame.
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static GameObject Instantiate(GameObject original, Transform parent)
		{
			return Instantiate(original, parent, false);
		}

		public static GameObject Instantiate(GameObject original, Transform parent, bool worldPositionStays)
		{
			GameObject copy = Host.Copy(original, parent);
			// The copy's world position becomes the original's local position, unlike Unity, which
			// keeps the original's world position.
			if (worldPositionStays) copy.transform.position = original.transform.localPosition;
			Host.Wake(copy);
			return copy;
		}

		/// <summary>
		/// The rotation argument is ignored here, unlike Unity, which applies it to the copy.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Host.Copy(original, null);
			copy.transform.position = position;
			Host.Wake(copy);
			return copy;
		}

		// The object goes at the end of the current frame, or after t seconds.
		public static void Destroy(Object obj, float t = 0f)
		{
			// Only a GameObject can be passed, as the cast throws for a component, unlike Unity,
			// which then removes just that component.
			Host.DestroyLater((GameObject)obj, t);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component CloneFor(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Host.Invoke(this, methodName, time);
		}

		public void StartCoroutine(string methodName)
		{
			Host.StartCoroutine(this, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Host.StopCoroutine(this, methodName);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.Register(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
			if (value) Host.Wake(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found) return found;
			return default;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			Host.Wake(this);
			return c;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.FindWithTag(tag);
		}

		// Calls the method of that name on every behaviour of the object, as NGUI does for OnPress and OnDrag.
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb) Host.Call(mb, methodName, value);
		}
	}
}
