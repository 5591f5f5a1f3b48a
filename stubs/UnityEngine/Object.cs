// A stand-in of the Unity engine, which no registry serves: the scene's objects and
// their components, with only the members that the game's scripts and its start call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		//Clones a GameObject, or the GameObject of a component and returns the clone's matching component
		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = source.Copy(source.name + "(Clone)", null);

			if (original is GameObject)
				return copy;

			return copy.components[source.components.IndexOf((Component)original)];
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			Transform transform = (copy as GameObject ?? ((Component)copy).gameObject).transform;
			transform.position = position;
			transform.rotation = rotation;
			return copy;
		}

		//Takes the object and its children out of the scene at the end of the frame
		public static void Destroy(Object obj)
		{
			if (obj != null)
			{
				GameObject target = (GameObject)obj;
				Engine.destroyed.Add(target);

				foreach (Transform child in target.transform.children)
					Destroy(child.gameObject);
			}
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return Engine.scene.SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray<Object>();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		//A new object is in the scene; the start takes a prefab out of it
		public GameObject(string name)
		{
			this.name = name;
			Engine.scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		//Calls the method of that name on each of the object's behaviours
		public void SendMessage(string methodName, params object[] args)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				behaviour.Message(methodName, args);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.scene.Find(g => g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.scene.FindAll(g => g.tag == tag).ToArray();
		}

		//A copy in the scene with the same tag, transform, children and components (field values copied)
		internal GameObject Copy(string name, Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;

			if (parent != null)
				copy.transform.parent = parent;

			copy.transform.localPosition = transform.localPosition;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;

			foreach (Component component in components.Skip(1))
				copy.components.Add(component.CopyTo(copy));

			foreach (Transform child in transform.children)
				child.gameObject.Copy(child.gameObject.name, copy.transform);

			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
		//Calls the method by name after delay seconds of game time, then every repeatRate seconds
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add((this, methodName, Time.now + (decimal)time, (decimal)repeatRate));
		}

		//Messages are found by name, private or public, as Unity does
		internal void Message(string methodName, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

			if (method != null)
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public readonly List<Transform> children = new List<Transform>();
		Transform owner;

		public Transform parent
		{
			get { return owner; }
			set { owner = value; value.children.Add(this); }
		}

		//Position in the world, following the parent
		public Vector3 position
		{
			get { return owner == null ? localPosition : owner.position + localPosition; }
			set { localPosition = owner == null ? value : value - owner.position; }
		}

		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}
	}

	public class Renderer : Component
	{
		public Material[] materials = new Material[1];

		public Material material
		{
			get { return materials[0]; }
			//Copied first, so that a clone or a prefab keeps its own materials
			set { materials = (Material[])materials.Clone(); materials[0] = value; }
		}

		public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;

		//A force over one step on a body of mass 1, turned by its rotation
		public void AddRelativeForce(Vector3 force)
		{
			velocity = velocity + transform.rotation * force * Time.deltaTime;
		}
	}

	public class AudioSource : Component
	{
		public float volume = 1;
	}

	//An orthographic camera showing orthographicSize world units above and below its position
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main { get { return (Camera)FindObjectsOfType(typeof(Camera)).FirstOrDefault(); } }

		//Screen pixels to a world unit
		float scale { get { return Screen.height / 2f / orthographicSize; } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 offset = position - transform.position;
			return new Vector3(offset.x * scale + Screen.width / 2f, offset.y * scale + Screen.height / 2f, offset.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + new Vector3((position.x - Screen.width / 2f) / scale, (position.y - Screen.height / 2f) / scale, position.z);
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	//Art is a blank placeholder: a material is its name
	public class Material : Object
	{
		public Material(string name)
		{
			this.name = name;
		}
	}

	public class GUISkin : Object
	{
	}
}
