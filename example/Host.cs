/*
 * The host: stands in for the engine's editor and player around the scripts. It reads commands
 * from standard input, one a line, builds the scene, sets the inspector's fields, hands the
 * scripts clicks, input, triggers, hits and the page's calls, plays frames and shows the scene.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Turns text commands into scene setup, input for PlayerLoop and played frames; show prints the
/// resulting state.
/// </summary>
public static class Host
{
	public static void Main()
	{
		string line;
		// ReadLine gives null at the end of input, which ends the program.
		while ((line = Console.ReadLine()) != null)
		{
			Execute(line);
		}
	}

	public static void Execute(string line)
	{
		// Everything from '#' on is dropped and the rest is split on spaces and tabs, so blank and
		// comment-only lines do nothing; a failing command, even one short of words, only prints
		// an error and the next line still runs.
		int comment = line.IndexOf('#');
		string[] words = (comment < 0 ? line : line.Substring(0, comment)).Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		try
		{
			Run(words);
		}
		catch (Exception e)
		{
			Console.WriteLine("error: " + e.GetBaseException().Message);
		}
	}

	private static void Run(string[] words)
	{
		switch (words[0])
		{
			case "add":
				Add(words);
				break;
			case "frames":
				for (int i = int.Parse(words[1]); i > 0; i--)
				{
					PlayerLoop.Frame();
				}
				break;
			// Click and press play one frame at once, because PlayerLoop drops any click or press
			// that no control took by the end of that frame's GUI passes.
			case "click":
				PlayerLoop.Click(Number(words[1]), Number(words[2]));
				PlayerLoop.Frame();
				break;
			case "press":
				PlayerLoop.Press(int.Parse(words[1]));
				PlayerLoop.Frame();
				break;
			// Only the word down holds the button; any other word releases it. No frame is played:
			// the change shows in GetMouseButtonDown or GetMouseButtonUp on the next frame.
			case "mouse":
				PlayerLoop.Mouse(words[1] == "down");
				break;
			// The axis name is every word between the command and the last one, so axis Mouse X
			// 0.5 sets the axis Mouse X to 0.5.
			case "axis":
				PlayerLoop.axes[string.Join(" ", words, 1, words.Length - 2)] = Number(words[words.Length - 1]);
				break;
			case "stream":
				PlayerLoop.streams[words[1]] = Number(words[2]);
				break;
			// The receiving object must already exist; the other object is found or created, and
			// given a Collider if it lacks one.
			case "trigger":
				Existing(words[1]).SendMessage("OnTriggerEnter", ColliderOf(words[2]));
				break;
			case "hit":
				ControllerColliderHit hit = new ControllerColliderHit();
				hit.collider = ColliderOf(words[2]);
				hit.moveDirection = new Vector3(Number(words[3]), Number(words[4]), Number(words[5]));
				Existing(words[1]).SendMessage("OnControllerColliderHit", hit);
				break;
			// Words after the method name are joined with single spaces into one string argument,
			// or null when there are none; a method without parameters is called with no argument.
			case "send":
				Existing(words[1]).SendMessage(words[2], words.Length > 3 ? string.Join(" ", words, 3, words.Length - 3) : null);
				break;
			case "show":
				Show();
				break;
			default:
				throw new Exception("unknown command " + words[0]);
		}
	}

	private static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	private static GameObject Named(string name)
	{
		// Reuses the first live object of that name, or makes a new one, which joins the scene.
		return GameObject.Find(name) ?? new GameObject(name);
	}

	private static GameObject Existing(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
		{
			throw new Exception("no object " + name);
		}
		return go;
	}

	private static Collider ColliderOf(string name)
	{
		GameObject go = Named(name);
		return go.GetComponent<Collider>() ?? (Collider)go.AddComponent(typeof(Collider));
	}

	/// <summary>
	/// Form: add Name [Type] field=value ...; a third word without '=' names a component type,
	/// looked up in GameScript's assembly and then as UnityEngine.Type. Without a type, only tag
	/// and position can be set. An existing component of that type is reused, so a second add sets
	/// more fields on it.
	/// </summary>
	private static void Add(string[] words)
	{
		GameObject go = Named(words[1]);
		Component component = null;
		int first = 2;
		if (words.Length > 2 && !words[2].Contains("="))
		{
			Type type = typeof(GameScript).Assembly.GetType(words[2]) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + words[2]);
			if (type == null || !typeof(Component).IsAssignableFrom(type))
			{
				throw new Exception("no component " + words[2]);
			}
			component = go.GetComponent(type) ?? go.AddComponent(type);
			first = 3;
		}
		for (int i = first; i < words.Length; i++)
		{
			string name = words[i].Substring(0, words[i].IndexOf('='));
			string value = words[i].Substring(name.Length + 1);
			if (name == "tag")
			{
				go.tag = value;
			}
			else if (name == "position")
			{
				go.transform.position = (Vector3)Parse(typeof(Vector3), value);
			}
			else
			{
				// GetField finds public fields only; a missing field stops the command, and
				// settings made earlier on the line stay set.
				FieldInfo field = component == null ? null : component.GetType().GetField(name);
				if (field == null)
				{
					throw new Exception("no field " + name);
				}
				field.SetValue(component, Parse(field.FieldType, value));
			}
		}
	}

	/// <summary>
	/// Turns inspector text into a value of the field's type: a Vector3 as 1,2,3; an array split on
	/// commas with each item parsed by its element type, so int[] 4,5 gives [4, 5]; an enum by
	/// member name; a GameObject or Transform by object name.
	/// </summary>
	private static object Parse(Type type, string value)
	{
		if (type == typeof(Vector3))
		{
			string[] parts = value.Split(',');
			return new Vector3(Number(parts[0]), Number(parts[1]), Number(parts[2]));
		}
		if (type.IsArray)
		{
			string[] items = value.Split(',');
			System.Array array = System.Array.CreateInstance(type.GetElementType(), items.Length);
			for (int i = 0; i < items.Length; i++)
			{
				array.SetValue(Parse(type.GetElementType(), items[i]), i);
			}
			return array;
		}
		if (type.IsEnum)
		{
			return Enum.Parse(type, value);
		}
		if (type == typeof(GameObject))
		{
			return Named(value);
		}
		if (type == typeof(Transform))
		{
			return Named(value).transform;
		}
		if (typeof(UnityEngine.Object).IsAssignableFrom(type))
		{
			// Any other engine object is a fresh asset named by the text before ':'; an AudioClip
			// takes its length from after it, so boom:2.5 gives a clip boom of length 2.5.
			string[] parts = value.Split(':');
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
			asset.name = parts[0];
			if (asset is AudioClip && parts.Length > 1)
			{
				((AudioClip)asset).length = Number(parts[1]);
			}
			return asset;
		}
		return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// For each object in the scene, prints its tag, position and rotation, then one line per
	/// component other than Transform with its public fields and engine-defined properties; then
	/// the cursor flag and the controls the last OnGUI pass drew.
	/// </summary>
	private static void Show()
	{
		foreach (GameObject go in PlayerLoop.objects)
		{
			Console.WriteLine(go.name + " tag=" + go.tag + " position=" + go.transform.position + " rotation=" + go.transform.rotation);
			foreach (Component component in go.GetComponents(typeof(Component)))
			{
				if (component is Transform)
				{
					continue;
				}
				string state = "  " + component.GetType().Name;
				foreach (MemberInfo member in component.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
				{
					// Members declared on Component or Object, such as gameObject, transform and
					// name, are skipped so each line shows only the component's own state.
					if (member.DeclaringType == typeof(Component) || member.DeclaringType == typeof(UnityEngine.Object))
					{
						continue;
					}
					FieldInfo field = member as FieldInfo;
					PropertyInfo property = member as PropertyInfo;
					object value;
					if (field != null)
					{
						value = field.GetValue(field.IsStatic ? null : component);
					}
					else if (property != null && property.DeclaringType.Assembly == typeof(GameObject).Assembly && property.GetIndexParameters().Length == 0 && property.GetGetMethod() != null && !property.GetGetMethod().IsStatic)
					{
						value = property.GetValue(component);
					}
					else
					{
						continue;
					}
					string text = Format(value);
					// A value Format cannot show, such as an array, leaves the member out.
					if (text != null)
					{
						state += " " + member.Name + "=" + text;
					}
				}
				Console.WriteLine(state);
			}
		}
		Console.WriteLine("showCursor=" + Screen.showCursor);
		Console.WriteLine("drawn:");
		foreach (string control in PlayerLoop.drawn)
		{
			Console.WriteLine("  " + control);
		}
	}

	private static string Format(object value)
	{
		if (value == null)
		{
			return "null";
		}
		if (value is Material)
		{
			return ((Material)value).color.ToString();
		}
		if (value is UnityEngine.Object)
		{
			return ((UnityEngine.Object)value).name;
		}
		if (value is string || value is Enum || value is Vector3 || value is Quaternion || value is Color || value is Rect || value.GetType().IsPrimitive)
		{
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}
		return null;
	}
}
