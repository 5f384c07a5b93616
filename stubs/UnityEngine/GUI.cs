/*
 * Stand-in for the Unity 4 engine (UnityEngine): the immediate-mode GUI. Nothing is drawn: each
 * control is recorded in PlayerLoop.drawn, and a button answers the host's click or layout press.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUI
	{
		public delegate void WindowFunction(int id);

		public static Color color;

		public static bool enabled;

		private static GUISkin chosenSkin;

		private static GUISkin defaultSkin = new GUISkin();

		private static Stack<Rect> groups = new Stack<Rect>();

		public static GUISkin skin
		{
			get
			{
				return chosenSkin ?? defaultSkin;
			}
			set
			{
				chosenSkin = value;
			}
		}

		internal static void Draw(string kind, string place, object content)
		{
			Texture texture = content as Texture;
			string text = texture != null ? texture.name : content as string;
			PlayerLoop.drawn.Add(kind + " " + place + " " + text + (enabled ? string.Empty : " disabled"));
		}

		// Where a control stands on the screen, with the offsets of its groups and windows.
		private static Rect Place(Rect position)
		{
			foreach (Rect group in groups)
			{
				position.x += group.x;
				position.y += group.y;
			}
			return position;
		}

		private static bool Pressed(Rect position, object content)
		{
			Rect place = Place(position);
			Draw("Button", place.ToString(), content);
			bool hit = PlayerLoop.clicking && PlayerLoop.pressIndex < 0 && PlayerLoop.clickX >= place.x && PlayerLoop.clickX < place.x + place.width && PlayerLoop.clickY >= place.y && PlayerLoop.clickY < place.y + place.height;
			if (hit && enabled)
			{
				PlayerLoop.clicking = false;
				return true;
			}
			return false;
		}

		public static bool Button(Rect position, string text)
		{
			return Pressed(position, text);
		}

		public static bool Button(Rect position, Texture image)
		{
			return Pressed(position, image);
		}

		public static void Box(Rect position, string text)
		{
			Draw("Box", Place(position).ToString(), text);
		}

		public static void Label(Rect position, string text)
		{
			Draw("Label", Place(position).ToString(), text);
		}

		public static void Label(Rect position, Texture image)
		{
			Draw("Label", Place(position).ToString(), image);
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(position);
		}

		public static void EndGroup()
		{
			groups.Pop();
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Box(clientRect, text);
			BeginGroup(clientRect);
			func(id);
			EndGroup();
			return clientRect;
		}
	}

	// No layout is done: the layout calls are accepted, and layout buttons are counted from 0 in
	// each OnGUI pass.
	public class GUILayout
	{
		public static void BeginArea(Rect screenRect)
		{
		}

		public static void EndArea()
		{
		}

		public static void BeginHorizontal(params GUILayoutOption[] options)
		{
		}

		public static void EndHorizontal()
		{
		}

		public static void BeginVertical(params GUILayoutOption[] options)
		{
		}

		public static void EndVertical()
		{
		}

		public static void FlexibleSpace()
		{
		}

		/// <summary>
		/// The width is dropped: the option carries nothing, unlike Unity, where it fixes the
		/// control's width.
		/// </summary>
		public static GUILayoutOption Width(float width)
		{
			return new GUILayoutOption();
		}

		public static bool Button(Texture image, params GUILayoutOption[] options)
		{
			int index = PlayerLoop.layoutButtons++;
			GUI.Draw("LayoutButton", "#" + index, image);
			if (GUI.enabled && PlayerLoop.pressIndex == index)
			{
				PlayerLoop.pressIndex = -1;
				PlayerLoop.clicking = false;
				return true;
			}
			return false;
		}
	}

	public class GUILayoutOption
	{
	}

	public class GUIStyle
	{
	}

	public class GUISkin : Object
	{
		public Font font;
	}

	public class Font : Object
	{
	}

	public class Event
	{
		public bool isMouse;

		public int clickCount;

		/// <summary>
		/// Each read builds a new event holding only whether a click is pending; Unity's current
		/// event is shared and also carries its type, button and mouse position.
		/// </summary>
		public static Event current
		{
			get
			{
				Event e = new Event();
				e.isMouse = PlayerLoop.clicking;
				e.clickCount = PlayerLoop.clicking ? 1 : 0;
				return e;
			}
		}
	}
}
