// Stand-in for the Unity engine (4.x API): Object, GameObject, Component, Transform, Behaviour and
// MonoBehaviour, with the members the game's scripts call. Not the engine: the Engine class plays
// its part for a host program.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object tests false, as in the engine.
		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			Engine.pendingDestroys.Add(obj);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Copy((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			Engine.Wake(copy);
			return copy;
		}

		// The active objects in the scene of the type asked for: GameObjects or components.
		public static Object[] FindObjectsOfType(Type type)
		{
			var active = Engine.scene.Where(g => g.activeInHierarchy).ToList();
			if(type == typeof(GameObject))
				return active.ToArray();
			return active.SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c)).ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool activeSelf = true;
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		// Joins the scene, active, with a Transform.
		public GameObject(string name)
		{
			this.name = name;
			Engine.scene.Add(this);
			transform = new Transform();
			Attach(transform);
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			Engine.Wake(this);
			return component;
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// Calls the method of that name, public or private, on each of its behaviours.
		public void SendMessage(string methodName, object value)
		{
			foreach(MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				behaviour.Call(methodName, value);
		}

		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public AudioSource audio { get { return gameObject.audio; } }

		// A copy with the same field values, for another object.
		internal virtual Component Clone(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		// Rotation is not modelled, so up is the world's up.
		public Vector3 up { get { return new Vector3(0, 1, 0); } }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if(parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if(value != null)
					value.children.Add(this);
			}
		}

		// A direct child, active or not.
		public Transform FindChild(string name)
		{
			return children.FirstOrDefault(c => c.gameObject.name == name);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		class Routine
		{
			public IEnumerator steps;
			public float resumeAt;
			public int frame;
		}

		internal bool awoken;
		internal bool started;
		List<Routine> routines = new List<Routine>();

		// Runs at once up to its first yield; WaitForSeconds or null (the next frame) resume it.
		public void StartCoroutine(IEnumerator routine)
		{
			Routine r = new Routine { steps = routine };
			routines.Add(r);
			Step(r);
		}

		void Step(Routine r)
		{
			if(!r.steps.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.resumeAt = Time.time + (wait != null ? wait.seconds : 0);
			r.frame = Engine.frameCount;
		}

		internal void ResumeCoroutines()
		{
			foreach(Routine r in routines.ToList())
				if(r.frame < Engine.frameCount && Time.time >= r.resumeAt)
					Step(r);
		}

		// Calls a message by name, public or private, as the engine does; absent ones are skipped.
		internal void Call(string methodName, object value = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null)
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}

		internal override Component Clone(GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.Clone(owner);
			copy.awoken = copy.started = false;
			copy.routines = new List<Routine>();
			return copy;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class SerializeField : Attribute
	{
	}
}
