//Stand-in of Unity's UnityEngine (not Unity): the scene objects and components that the game calls, with Unity's behaviour where the game relies on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		//A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object o) { Destroy(o, 0f); }

		public static void Destroy(Object o, float t)
		{
			if (o != null)
				Engine.destroys.Add(new KeyValuePair<Object, float>(o, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object o)
		{
			(o is Component ? ((Component)o).gameObject : (GameObject)o).dontDestroy = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = ((GameObject)original).Copy();
			clone.name = original.name + "(Clone)";
			// The rotation argument is ignored here, while Unity applies it to the clone.
			clone.transform.position = position;
			return clone;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject o in Engine.objects)
				foreach (Component c in o.components)
					if (type.IsInstanceOfType(c) && c)
						return c;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool dontDestroy, inScene = true;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
			foreach (Type type in components)
				AddComponent(type);
		}

		public GameObject gameObject { get { return this; } }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		//Public GUIStyle fields start as new GUIStyles, as Unity's serializer gives them.
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			foreach (FieldInfo field in type.GetFields())
				if (field.FieldType == typeof(GUIStyle) && field.GetValue(c) == null)
					field.SetValue(c, new GUIStyle());
			Attach(c);
			return c;
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (inScene)
				Engine.Send(c, "Awake");
		}

		internal GameObject Copy()
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.transform.position = transform.position;
			foreach (Component c in components)
				if (c != transform)
					copy.Attach(c.Clone());
			foreach (Transform child in transform.children)
				child.gameObject.Copy().transform.parent = copy.transform;
			return copy;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject o in Engine.objects)
				if (o.name == name && o)
					return o;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// An undefined tag gives an empty array here, unlike Unity, which throws.
			return Engine.objects.FindAll(o => o.tag == tag && o).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		internal Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			// Unlike Unity, a null parent throws here instead of detaching, and the old parent
			// keeps this child in its list.
			set { parentTransform = value; value.children.Add(this); }
		}

		public Transform GetChild(int index) { return children[index]; }

		public void Translate(float x, float y, float z)
		{
			// Moves along world axes, while Unity's default moves along the object's own rotated
			// axes.
			position = new Vector3(position.x + x, position.y + y, position.z + z);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message) { Debug.Log(message); }

		//Calls the method after t seconds of scaled time, unless this behaviour is gone by then.
		public void Invoke(string methodName, float t)
		{
			Engine.invokes.Add(new KeyValuePair<float, Action>(Time.time + t, () => Engine.Send(this, methodName)));
		}

		//Runs to the first yield now; then one step a frame. A yielded WWW is done already, its answer being in when it was made.
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(this, routine));
			Engine.Step(Engine.coroutines.Count - 1);
		}
	}

	public class AudioSource : Behaviour
	{
		AudioClip current;
		public bool mute, isPlaying;

		//A new clip stops the one playing, as in Unity.
		public AudioClip clip
		{
			get { return current; }
			set { current = value; isPlaying = false; }
		}

		/// <summary>
		/// Only sets the flag, which stays true after the clip would end, unlike Unity.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public class AudioListener
	{
		public static bool pause;
	}

	public class AudioClip : Object { }

	public class MeshRenderer : Component
	{
		public bool enabled = true;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	//A box of 1 x 1 x 1 about the object's position, Unity's default size.
	public class BoxCollider : Collider { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Font : Object { }

	public class GUISkin : Object { }
}
