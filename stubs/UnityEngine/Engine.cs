// Stands in for the Unity engine's own part: the scene, its frames at a fixed step, and a small physics step.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> s_Objects = new List<GameObject>();
		static HashSet<(Collider, Collider)> s_Contacts = new HashSet<(Collider, Collider)>();

		public static void EndScene()
		{
			s_Objects.Clear();
			s_Contacts.Clear();
		}

		/// <summary>
		/// One frame: Start for scripts not started yet, FixedUpdate, a physics step, Update, OnGUI.
		/// Objects that join the scene during a frame wait for the next one.
		/// </summary>
		public static void Frame()
		{
			GUI.s_Labels.Clear();
			Gizmos.s_WireCubes.Clear();
			MonoBehaviour[] scripts = s_Objects.SelectMany(sceneObject => sceneObject.m_Components.OfType<MonoBehaviour>()).ToArray();
			foreach(MonoBehaviour script in scripts.Where(script => !script.m_Started))
			{
				script.m_Started = true;
				script.Receive("Start", null);
			}
			Send(scripts, "FixedUpdate");
			PhysicsStep();
			Send(scripts, "Update");
			Send(scripts, "OnGUI");
		}

		static void Send(MonoBehaviour[] scripts, string methodName)
		{
			foreach(MonoBehaviour script in scripts)
				script.Receive(methodName, null);
		}

		/// <summary>
		/// Gravity and velocity move each rigidbody. Boxes of different objects (an object and its
		/// own child aside) that begin to overlap send trigger messages where either is a trigger;
		/// two solids send OnCollisionEnter once, and a falling body rests on top of the other.
		/// </summary>
		static void PhysicsStep()
		{
			List<Collider> colliders = new List<Collider>();
			foreach(GameObject sceneObject in s_Objects)
			{
				Rigidbody body = sceneObject.GetComponent<Rigidbody>();
				if(body != null)
				{
					body.velocity.y -= 9.81f * Time.deltaTime;
					body.transform.Translate(body.velocity * Time.deltaTime);
				}
				colliders.AddRange(sceneObject.m_Components.OfType<Collider>());
			}
			HashSet<(Collider, Collider)> lastContacts = s_Contacts;
			s_Contacts = new HashSet<(Collider, Collider)>();
			for(int i = 0; i < colliders.Count; i++)
			{
				for(int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i];
					Collider b = colliders[j];
					if(!s_Objects.Contains(a.gameObject) || !s_Objects.Contains(b.gameObject) || a.transform.IsChildOf(b.transform) || b.transform.IsChildOf(a.transform) || !Overlap(a, b))
						continue;
					s_Contacts.Add((a, b));
					if(!a.isTrigger && !b.isTrigger)
					{
						Rest(a, b);
						Rest(b, a);
					}
					if(lastContacts.Contains((a, b)))
						continue;
					if(a.isTrigger || b.isTrigger)
					{
						a.gameObject.SendMessage("OnTriggerEnter", b);
						b.gameObject.SendMessage("OnTriggerEnter", a);
					}
					else
					{
						a.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject });
						b.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				}
			}
			foreach((Collider a, Collider b) in lastContacts.Where(pair => !s_Contacts.Contains(pair) && (pair.Item1.isTrigger || pair.Item2.isTrigger)))
			{
				a.gameObject.SendMessage("OnTriggerExit", b);
				b.gameObject.SendMessage("OnTriggerExit", a);
			}
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 distance = a.transform.position - b.transform.position;
			return Mathf.Abs(distance.x) * 2 < a.size.x + b.size.x && Mathf.Abs(distance.y) * 2 < a.size.y + b.size.y && Mathf.Abs(distance.z) * 2 < a.size.z + b.size.z;
		}

		static void Rest(Collider body, Collider other)
		{
			Rigidbody rigidbody = body.rigidbody;
			if(rigidbody == null || rigidbody.velocity.y > 0)
				return;
			rigidbody.velocity.y = 0;
			Vector3 position = body.transform.position;
			body.transform.position = new Vector3(position.x, other.transform.position.y + 0.5f * (other.size.y + body.size.y), position.z);
		}
	}
}
