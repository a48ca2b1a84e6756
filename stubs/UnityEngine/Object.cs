// Stands in for the Unity engine: its objects, components and scripts.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Takes a game object and its children out of the scene.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if(gameObject != null)
				Engine.s_Objects.RemoveAll(sceneObject => sceneObject.transform.IsChildOf(gameObject.transform));
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			Engine.s_Objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			m_Components.Add(component);
			MonoBehaviour script = component as MonoBehaviour;
			if(script != null)
				script.Receive("Awake", null);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return m_Components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach(MonoBehaviour script in m_Components.OfType<MonoBehaviour>().ToArray())
				script.Receive(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// This object's components first, then each child's, in hierarchy order.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = gameObject.m_Components.OfType<T>().ToList();
			foreach(GameObject child in Engine.s_Objects.Where(sceneObject => sceneObject.transform.parent == transform))
				found.AddRange(child.transform.GetComponentsInChildren<T>());
			return found.ToArray();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool m_Started;

		/// <summary>
		/// Calls the method of that name if this script declares it, private or not, as the engine's
		/// messages do. A script whose object has left the scene gets nothing.
		/// </summary>
		internal void Receive(string methodName, object value)
		{
			if(!Engine.s_Objects.Contains(gameObject))
				return;
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null)
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new object[] { value }, null);
		}
	}

	public class Transform : Component
	{
		Transform m_Parent;
		Vector3 m_LocalPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>
		/// Setting the parent keeps the world position, as the editor does.
		/// </summary>
		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				Vector3 worldPosition = position;
				m_Parent = value;
				position = worldPosition;
			}
		}

		public Vector3 position
		{
			get { return m_Parent == null ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
			set { m_LocalPosition = m_Parent == null ? value : value - m_Parent.position; }
		}

		public void Translate(Vector3 translation)
		{
			position = position + translation;
		}

		public bool IsChildOf(Transform ancestor)
		{
			return this == ancestor || (m_Parent != null && m_Parent.IsChildOf(ancestor));
		}
	}
}
