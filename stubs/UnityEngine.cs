// Stand-in for the Unity engine, which can't run here: only the members that src/ and the example
// call, on a simulated clock. Engine.Frame is not Unity's: it plays the engine's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Copies the component's object with a copy of each component; public fields keep the
		/// references they hold.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Component
		{
			GameObject copy = new GameObject(original.gameObject.name);
			foreach (Component part in original.gameObject.components.Skip(1))
			{
				Component clone = copy.AddComponent(part.GetType());
				foreach (FieldInfo field in part.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					field.SetValue(clone, field.GetValue(part));
				}
			}
			return (T)copy.GetComponent(original.GetType());
		}

		public static void Destroy(GameObject gameObject)
		{
			foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>())
			{
				behaviour.StopAllCoroutines();
				Engine.behaviours.Remove(behaviour);
			}
		}

		public static T FindObjectOfType<T>() where T : MonoBehaviour
		{
			return Engine.behaviours.OfType<T>().FirstOrDefault(e => e.gameObject.activeSelf);
		}
	}

	public class GameObject : Object
	{
		public string name;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			AddComponent<Transform>();
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public bool activeSelf { get; private set; } = true;

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Calls Awake at once, as Unity does; Start waits for the next frame.
		/// </summary>
		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				Engine.behaviours.Add(behaviour);
				Engine.Call(behaviour, "Awake");
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class MonoBehaviour : Component
	{
		internal readonly List<KeyValuePair<IEnumerator, float>> coroutines = new List<KeyValuePair<IEnumerator, float>>();
		internal bool started;

		/// <summary>
		/// Runs the routine up to its first yield at once.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Resume(routine);
		}

		public void StopAllCoroutines()
		{
			coroutines.Clear();
		}

		internal void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				coroutines.Add(new KeyValuePair<IEnumerator, float>(routine, Time.realtimeSinceStartup + (wait == null ? 0 : wait.seconds)));
			}
		}
	}

	/// <summary>
	/// The frame loop that Unity runs: not one of Unity's classes.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

		/// <summary>
		/// Moves the clock on, calls Start once on each new behaviour and Update on each active one,
		/// then resumes the coroutines whose wait is over.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds;
			Time.realtimeSinceStartup += seconds;
			foreach (MonoBehaviour behaviour in behaviours.ToList())
			{
				if (!behaviour.started && behaviour.gameObject.activeSelf)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours.ToList())
			{
				if (behaviour.gameObject.activeSelf)
				{
					Call(behaviour, "Update");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours.ToList())
			{
				foreach (KeyValuePair<IEnumerator, float> coroutine in behaviour.coroutines.ToList())
				{
					if (coroutine.Value <= Time.realtimeSinceStartup && behaviour.coroutines.Remove(coroutine))
					{
						behaviour.Resume(coroutine.Key);
					}
				}
			}
		}

		internal static void Call(MonoBehaviour behaviour, string name)
		{
			MethodInfo method = behaviour.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
			if (method != null)
			{
				method.Invoke(behaviour, null);
			}
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public static class Time
	{
		public static float realtimeSinceStartup { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Mathf
	{
		public static int CeilToInt(float value)
		{
			return (int)Math.Ceiling(value);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	/// <summary>
	/// Keeps the triggers that are set and not yet reset, so a run can read them.
	/// </summary>
	public class Animator : Component
	{
		public readonly HashSet<string> pendingTriggers = new HashSet<string>();

		public void SetTrigger(string name)
		{
			pendingTriggers.Add(name);
		}

		public void ResetTrigger(string name)
		{
			pendingTriggers.Remove(name);
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// Keeps what it played, so a run can read it.
	/// </summary>
	public class AudioSource : Component
	{
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip);
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		/// <summary>
		/// Reads a data file from Resources/ in the output folder. A prefab path with no file gives a
		/// blank placeholder: an object with the asked component, each of its public UI fields
		/// pointing at a blank element of its own.
		/// </summary>
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			if (typeof(T) == typeof(TextAsset))
			{
				return File.Exists(file) ? (T)(Object)new TextAsset { text = File.ReadAllText(file) } : null;
			}
			Component placeholder = new GameObject(Path.GetFileName(path)).AddComponent(typeof(T));
			// A prefab is not in the scene: only its copies run.
			Object.Destroy(placeholder.gameObject);
			foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (typeof(Component).IsAssignableFrom(field.FieldType))
				{
					field.SetValue(placeholder, new GameObject(field.Name).AddComponent(field.FieldType));
				}
			}
			return (T)(Object)placeholder;
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		private readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			listeners.Add(call);
		}

		public void Invoke()
		{
			foreach (UnityAction listener in listeners.ToList())
			{
				listener();
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		public float fillAmount;
	}

	public class Button : Component
	{
		public readonly Events.UnityEvent onClick = new Events.UnityEvent();
		public bool interactable = true;
	}
}
