// Stand-in for the Unity engine's scene objects and its frame loop (not Unity itself): only what the
// game's scripts call, plus EngineLoop, the host-facing part through which the example plays the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>Copies the object with its children and components and wakes the copies' behaviours.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject copy = (original as GameObject).Copy();
			copy.transform.localPosition = position;
			copy.Wake();
			return copy as T;
		}

		/// <summary>Takes a GameObject and its children out of the scene.</summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go == null || go.destroyed) return;
			go.transform.parent = null;
			go.Remove();
		}
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		bool active = true;

		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }
		public bool activeSelf => active;
		public bool activeInHierarchy => !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			EngineLoop.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			if (destroyed) throw new MissingReferenceException("The object of type 'GameObject' named " + name + " has been destroyed but you are still trying to access it.");
			active = value;
			if (value) Wake();
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (activeInHierarchy && component is MonoBehaviour behaviour) behaviour.Awaken();
			return component;
		}

		/// <summary>The scene's objects with this tag that are active in the hierarchy.</summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			EngineLoop.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

		internal IEnumerable<GameObject> Hierarchy() =>
			new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Hierarchy()));

		internal void Wake()
		{
			foreach (GameObject go in Hierarchy().Where(g => g.activeInHierarchy).ToList())
				foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
					behaviour.Awaken();
		}

		internal GameObject Copy()
		{
			GameObject copy = new GameObject(name + "(Clone)") { tag = tag, active = active };
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components.Where(c => !(c is Transform)))
				copy.components.Add(component.CopyTo(copy));
			foreach (Transform child in transform.children.ToList())
				child.gameObject.Copy().transform.parent = copy.transform;
			return copy;
		}

		internal void Remove()
		{
			foreach (GameObject go in Hierarchy().ToList())
			{
				go.destroyed = true;
				EngineLoop.objects.Remove(go);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

		public T GetComponentInChildren<T>() where T : class =>
			gameObject.Hierarchy().Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

		internal virtual Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}
	}

	public class MonoBehaviour : Component
	{
		bool awoken, started;

		/// <summary>Runs the routine up to its first yield, then resumes it from the frame loop.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			EngineLoop.Step(new EngineLoop.Routine { owner = this, body = routine });
		}

		internal override Component CopyTo(GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.CopyTo(owner);
			copy.awoken = copy.started = false;
			return copy;
		}

		internal void Awaken()
		{
			if (awoken) return;
			awoken = true;
			Send("Awake");
		}

		internal void Tick()
		{
			if (gameObject.destroyed || !awoken || !gameObject.activeInHierarchy) return;
			if (!started)
			{
				started = true;
				if (Send("Start") is IEnumerator routine) StartCoroutine(routine);
			}
			Send("Update");
		}

		/// <summary>Calls a message method by name, private or not, as Unity does; a throw is logged, not raised.</summary>
		object Send(string message)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			try { return method?.Invoke(this, null); }
			catch (TargetInvocationException e) { EngineLoop.Log(e.InnerException); return null; }
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Host-facing, not Unity's: the scene's objects, game time and the frame loop.</summary>
	public static class EngineLoop
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static int frame;

		static double time;

		/// <summary>One frame: Start for new behaviours, Update for the active ones, then due coroutines.</summary>
		public static void Frame(float deltaTime)
		{
			frame++;
			time += deltaTime;
			Input.BeginFrame();
			foreach (MonoBehaviour behaviour in objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
				behaviour.Tick();
			foreach (Routine routine in routines.ToList())
			{
				routines.Remove(routine);
				if (routine.owner.gameObject.destroyed) continue;
				if (routine.frame < frame && time + 1e-6 >= routine.resumeAt) Step(routine);
				else routines.Add(routine);
			}
			Input.EndFrame();
		}

		/// <summary>Runs frames of 0.05 s until the given game time has passed.</summary>
		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / 0.05f); i++) Frame(0.05f);
		}

		/// <summary>Empties the scene and the engine's state between runs.</summary>
		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			time = 0;
			PlayerPrefs.Reload();
			Application.hasQuit = false;
		}

		/// <summary>The scene's first component of the given type.</summary>
		public static Component Find(Type type) =>
			objects.SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);

		internal static void Step(Routine routine)
		{
			try
			{
				if (!routine.body.MoveNext()) return;
			}
			catch (Exception e) { Log(e); return; }
			routine.frame = frame;
			routine.resumeAt = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
			routines.Add(routine);
		}

		internal static void Log(Exception e) => Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message);
	}
}
