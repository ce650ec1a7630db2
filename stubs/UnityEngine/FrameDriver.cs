// Stand-in for the Unity engine's player loop, shared by the example and the tests: it holds the
// scene's objects and runs one frame at a time. See README.md.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class FrameDriver
	{
		public readonly List<GameObject> objects = new List<GameObject>();

		// Start for each new behaviour (those that a Start adds too), then Update, the
		// InvokeRepeating calls that are due, the coroutines, and last the playing sources.
		public void RunFrame(float deltaTime, params KeyCode[] released)
		{
			Time.deltaTime = deltaTime;
			Input.released = released;
			List<MonoBehaviour> behaviours;
			while ((behaviours = Components<MonoBehaviour>()).Exists(behaviour => !behaviour.started))
			{
				foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => !behaviour.started))
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
			}
			behaviours.ForEach(behaviour => behaviour.Call("Update"));
			behaviours.ForEach(behaviour => behaviour.InvokeDue(deltaTime));
			behaviours.ForEach(behaviour => behaviour.StepCoroutines());
			Components<AudioSource>().ForEach(source => source.Advance(deltaTime));
		}

		List<T> Components<T>()
		{
			return objects.SelectMany(gameObject => gameObject.components).OfType<T>().ToList();
		}
	}
}
