/*
 * Stand-in for the Unity 4 engine (UnityEngine): objects, game objects, components and the
 * MonoBehaviour base class of the scripts. The scene is PlayerLoop.objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		private string objectName;

		public virtual string name
		{
			get
			{
				return objectName;
			}
			set
			{
				objectName = value;
			}
		}

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		/// <summary>
		/// Only a GameObject can be cloned here, and each component copy is a MemberwiseClone, so
		/// arrays and other referenced objects are shared with the original; Unity's Instantiate
		/// also takes components and other objects.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (Component component in source.components)
			{
				if (!(component is Transform))
				{
					Component copy = (Component)component.MemberwiseClone();
					copy.gameObject = clone;
					if (copy is MonoBehaviour)
					{
						((MonoBehaviour)copy).started = false;
					}
					clone.components.Add(copy);
				}
			}
			return clone;
		}

		public static void Destroy(Object obj)
		{
			PlayerLoop.toDestroy.Add(obj);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public string tag = "Untagged";

		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			PlayerLoop.objects.Add(this);
		}

		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(required.m_Type0) == null)
				{
					AddComponent(required.m_Type0);
				}
			}
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component[] GetComponents(Type type)
		{
			return components.FindAll(type.IsInstanceOfType).ToArray();
		}

		public static GameObject Find(string name)
		{
			return PlayerLoop.objects.Find(go => go.name == name && !go.destroyed);
		}

		public GUIText guiText
		{
			get
			{
				return GetComponent<GUIText>();
			}
		}

		public GUITexture guiTexture
		{
			get
			{
				return GetComponent<GUITexture>();
			}
		}

		public Animation animation
		{
			get
			{
				return GetComponent<Animation>();
			}
		}

		public AudioSource audio
		{
			get
			{
				return GetComponent<AudioSource>();
			}
		}

		/// <summary>
		/// A message that no component answers passes silently here, and any component type can
		/// answer; Unity logs an error by default when nothing receives it, and calls only scripts.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
				{
					PlayerLoop.Call(component, method, method.GetParameters().Length == 0 ? null : new object[] { value });
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name
		{
			get
			{
				return gameObject.name;
			}
			set
			{
				gameObject.name = value;
			}
		}

		public Transform transform
		{
			get
			{
				return gameObject.transform;
			}
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public GUIText guiText
		{
			get
			{
				return gameObject.guiText;
			}
		}

		public GUITexture guiTexture
		{
			get
			{
				return gameObject.guiTexture;
			}
		}

		public Animation animation
		{
			get
			{
				return gameObject.animation;
			}
		}

		public AudioSource audio
		{
			get
			{
				return gameObject.audio;
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return PlayerLoop.Run(this, routine);
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return PlayerLoop.Run(this, routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;

		public Quaternion rotation = Quaternion.identity;

		/// <summary>
		/// Gives the same value as rotation, since objects here have no parent; in Unity it is
		/// relative to the parent.
		/// </summary>
		public Quaternion localRotation
		{
			get
			{
				return rotation;
			}
			set
			{
				rotation = value;
			}
		}

		public Vector3 forward
		{
			get
			{
				return rotation * Vector3.forward;
			}
		}

		public Vector3 right
		{
			get
			{
				return rotation * Vector3.right;
			}
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			rotation = turn * rotation;
			position = point + turn * (position - point);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;

		public RequireComponent(Type requiredComponent)
		{
			m_Type0 = requiredComponent;
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
