// Stand-in for the Unity engine, which these machines don't have: the objects and components
// that the scripts call, with only the members they use. See README.md.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public override string ToString()
		{
			return name;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		// Calls the method, whatever its access, on every component of this object and of all its
		// children that has it.
		public void BroadcastMessage(string methodName, object value)
		{
			foreach (Component component in components)
			{
				component.Call(methodName, value);
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.BroadcastMessage(methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name => gameObject.name;

		// Calls the named instance method, whatever its access, when this component has it.
		internal void Call(string methodName, params object[] args)
		{
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();

		public void SetParent(Transform parent)
		{
			parent.children.Add(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		class Repeating
		{
			public string methodName;
			public double due;
			public float repeatRate;
		}

		internal bool started;
		readonly List<Repeating> repeating = new List<Repeating>();
		readonly List<IEnumerator> coroutines = new List<IEnumerator>();
		readonly List<IEnumerator> startedThisFrame = new List<IEnumerator>();

		// The first call comes after time seconds of frame time, then one every repeatRate.
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			repeating.Add(new Repeating { methodName = methodName, due = time, repeatRate = repeatRate });
		}

		// Runs the routine at once up to its first yield; the frame driver steps it from the next
		// frame on.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				startedThisFrame.Add(routine);
			}
		}

		internal void InvokeDue(float deltaTime)
		{
			foreach (Repeating invoke in repeating)
			{
				invoke.due -= deltaTime;
				while (invoke.due <= 0)
				{
					Call(invoke.methodName);
					invoke.due += invoke.repeatRate;
				}
			}
		}

		internal void StepCoroutines()
		{
			coroutines.RemoveAll(routine => !routine.MoveNext());
			coroutines.AddRange(startedThisFrame);
			startedThisFrame.Clear();
		}
	}
}
