/*
 * Stand-in for the Unity 4 engine (UnityEngine): the player loop, time, input, screen, application
 * and log. PlayerLoop is the stand-in's own class, the one place for what the engine does unseen
 * and what the host hands it: PlayerLoop.Frame() plays one frame; objects is the scene; axes,
 * streams, Click, Press and Mouse are the host's input; drawn is what the last OnGUI pass drew;
 * Reset() empties everything.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public static List<GameObject> objects = new List<GameObject>();

		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static Dictionary<string, float> streams = new Dictionary<string, float>();

		public static List<string> drawn = new List<string>();

		internal static List<Object> toDestroy = new List<Object>();

		internal static string levelToLoad;

		internal static int frame;

		internal static int levelFrame;

		internal static bool mouseHeld;

		internal static bool mouseDown;

		internal static bool mouseUp;

		private static bool pressedSince;

		private static bool releasedSince;

		internal static bool clicking;

		internal static float clickX;

		internal static float clickY;

		internal static int pressIndex = -1;

		internal static int layoutButtons;

		private class Routine : Coroutine
		{
			public MonoBehaviour owner;

			public IEnumerator body;

			public int afterFrame;

			public float until;
		}

		private static List<Routine> routines = new List<Routine>();

		public static void Reset()
		{
			objects.Clear();
			axes.Clear();
			streams.Clear();
			drawn.Clear();
			toDestroy.Clear();
			routines.Clear();
			levelToLoad = null;
			frame = 0;
			levelFrame = 0;
			mouseHeld = false;
			pressedSince = false;
			releasedSince = false;
		}

		public static void Mouse(bool down)
		{
			mouseHeld = down;
			pressedSince |= down;
			releasedSince |= !down;
		}

		public static void Click(float x, float y)
		{
			clicking = true;
			clickX = x;
			clickY = y;
		}

		public static void Press(int index)
		{
			clicking = true;
			pressIndex = index;
		}

		internal static float time
		{
			get
			{
				return frame / 60f;
			}
		}

		public static void Frame()
		{
			frame++;
			mouseDown = pressedSince;
			mouseUp = releasedSince;
			pressedSince = false;
			releasedSince = false;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
			{
				foreach (Component component in go.components)
				{
					if (component is MonoBehaviour)
					{
						behaviours.Add((MonoBehaviour)component);
					}
				}
			}
			// Only Start is sent before the first Update; Awake and OnEnable are never sent here,
			// unlike Unity, which calls them when a script is created.
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.started && behaviour.gameObject)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			// Behaviour.enabled is not checked: a disabled script still gets Update, LateUpdate
			// and OnGUI, which Unity skips.
			SendAll(behaviours, "Update");
			foreach (Routine routine in routines.ToArray())
			{
				Coroutine inner = routine.body.Current as Coroutine;
				if (!routine.owner.gameObject)
				{
					routines.Remove(routine);
				}
				else if (frame > routine.afterFrame && time >= routine.until - 0.0001f && (inner == null || inner.done))
				{
					routines.Remove(routine);
					Step(routine);
				}
			}
			SendAll(behaviours, "LateUpdate");
			// As in the engine, OnGUI runs for the frame's input event and once more to repaint.
			for (int pass = 0; pass < 2; pass++)
			{
				drawn.Clear();
				layoutButtons = 0;
				foreach (MonoBehaviour behaviour in behaviours)
				{
					GUI.color = Color.white;
					GUI.enabled = true;
					GUI.skin = null;
					if (behaviour.gameObject)
					{
						Send(behaviour, "OnGUI");
					}
				}
				clicking = false;
				pressIndex = -1;
			}
			foreach (Object obj in toDestroy)
			{
				obj.destroyed = true;
				objects.Remove(obj as GameObject);
			}
			toDestroy.Clear();
			if (levelToLoad != null)
			{
				foreach (GameObject go in objects)
				{
					go.destroyed = true;
				}
				objects.Clear();
				routines.Clear();
				levelToLoad = null;
				levelFrame = frame;
			}
		}

		private static void SendAll(List<MonoBehaviour> behaviours, string message)
		{
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.gameObject)
				{
					Send(behaviour, message);
				}
			}
		}

		private static void Send(MonoBehaviour behaviour, string message)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null)
			{
				Call(behaviour, method, null);
			}
		}

		// Calls a message as the engine does: an exception is logged and play goes on, and an
		// IEnumerator that comes back runs as a coroutine.
		internal static void Call(Component component, MethodInfo method, object[] args)
		{
			try
			{
				IEnumerator routine = method.Invoke(component, args) as IEnumerator;
				if (routine != null && component is MonoBehaviour)
				{
					Run((MonoBehaviour)component, routine);
				}
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}

		internal static Coroutine Run(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			Step(routine);
			return routine;
		}

		private static void Step(Routine routine)
		{
			try
			{
				if (!routine.body.MoveNext())
				{
					routine.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message);
				routine.done = true;
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.afterFrame = frame;
			routine.until = wait == null ? 0f : time + wait.seconds;
			routines.Add(routine);
		}
	}

	// What StartCoroutine answers: a coroutine that yields it waits until it is done.
	public class Coroutine
	{
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at one sixtieth of a second, matching the frame-counting clock; Unity measures the
		/// last frame's real duration.
		/// </summary>
		public static float deltaTime
		{
			get
			{
				return 1f / 60f;
			}
		}

		public static float timeSinceLevelLoad
		{
			get
			{
				return (PlayerLoop.frame - PlayerLoop.levelFrame) / 60f;
			}
		}
	}

	public static class Input
	{
		public static float GetAxis(string axisName)
		{
			float value;
			return PlayerLoop.axes.TryGetValue(axisName, out value) ? value : 0f;
		}

		/// <summary>
		/// Only the left button, 0, is known here, and every other button answers false; Unity
		/// reads the others too.
		/// </summary>
		public static bool GetMouseButton(int button)
		{
			return button == 0 && PlayerLoop.mouseHeld;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && PlayerLoop.mouseDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && PlayerLoop.mouseUp;
		}
	}

	public static class Screen
	{
		public static bool showCursor;

		/// <summary>
		/// The screen is a fixed 960x600 here; Unity reports the actual window size.
		/// </summary>
		public static int width
		{
			get
			{
				return 960;
			}
		}

		public static int height
		{
			get
			{
				return 600;
			}
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			Debug.Log("LoadLevel: " + name);
			PlayerLoop.levelToLoad = name;
		}

		/// <summary>
		/// Only logs here; Unity closes a standalone player.
		/// </summary>
		public static void Quit()
		{
			Debug.Log("Quit");
		}

		// The page's part: the call is printed.
		public static void ExternalCall(string functionName, params object[] args)
		{
			Debug.Log("ExternalCall: " + functionName + "(" + string.Join(", ", args) + ")");
		}

		public static float GetStreamProgressForLevel(string levelName)
		{
			float progress;
			return PlayerLoop.streams.TryGetValue(levelName, out progress) ? progress : 1f;
		}

		public static bool CanStreamedLevelBeLoaded(string levelName)
		{
			return GetStreamProgressForLevel(levelName) == 1f;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		/// <summary>
		/// Goes to standard output like Log, with no error mark.
		/// </summary>
		public static void LogError(object message)
		{
			Console.WriteLine(message);
		}
	}
}
