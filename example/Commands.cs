using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The typed commands: "Type.method args" clicks on the scene's script of that type, "wait SECONDS"
/// runs the frames, "mouse X Y", "press", "release" and "key NAME" move the pointer and keys, "show
/// Type" prints a script's public fields, "pause", "resume" and "quit".
/// </summary>
public static class Commands
{
	/// <summary>Runs one command; false once the game has ended.</summary>
	public static bool Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return true;
		}
		try
		{
			switch (words[0])
			{
				case "wait":
					Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
					break;
				case "mouse":
					Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0f);
					break;
				case "press":
					Input.mouseButtonHeld = true;
					break;
				case "release":
					Input.mouseButtonHeld = false;
					break;
				case "key":
					Input.PressKey(Enum.Parse<KeyCode>(words[1], true));
					break;
				case "show":
					Console.Write(Show(words[1]));
					break;
				case "pause":
					EngineLoop.SendToAll("OnApplicationPause", true);
					break;
				case "resume":
					EngineLoop.SendToAll("OnApplicationPause", false);
					break;
				case "quit":
					return false;
				default:
					Call(words[0], line.Trim().Substring(words[0].Length).Trim());
					break;
			}
		}
		catch (Exception)
		{
			Console.WriteLine("Can't run: " + line.Trim());
		}
		return !EngineLoop.quitRequested;
	}

	public static void Wait(float seconds)
	{
		for (int frame = (int)Math.Round(seconds / Time.deltaTime); frame > 0 && !EngineLoop.quitRequested; frame--)
		{
			EngineLoop.Frame();
		}
	}

	/// <summary>
	/// Calls the public method with as many arguments as given: numbers, true or false, a
	/// comma-separated list for an int[], and the whole rest of the line for a single text.
	/// </summary>
	public static void Call(string target, string rest)
	{
		string[] parts = target.Split('.');
		MonoBehaviour script = Scenes.Find(parts[0]);
		string[] args = rest.Length == 0 ? new string[0] : rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		MethodInfo method = script?.GetType().GetMethods().FirstOrDefault(m => m.Name == parts[1] && (m.GetParameters().Length == args.Length || (m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(string))));
		if (method == null)
		{
			Console.WriteLine("No such call: " + target + " " + rest);
			return;
		}
		ParameterInfo[] parameters = method.GetParameters();
		object[] values = parameters.Length == 1 && parameters[0].ParameterType == typeof(string)
			? new object[] { rest }
			: parameters.Select((p, i) => p.ParameterType == typeof(int[])
				? args[i].Split(',').Select(int.Parse).ToArray()
				: Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
		EngineLoop.Guard(() => method.Invoke(script, values));
	}

	/// <summary>The public fields of the scene's script of that type, one a line: texts, on/off, values and sprites.</summary>
	public static string Show(string typeName)
	{
		return Show(Scenes.Find(typeName));
	}

	/// <summary>The script's fields; a tile, or a list of them, shows each tile's own fields.</summary>
	private static string Show(MonoBehaviour script)
	{
		StringBuilder text = new StringBuilder();
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			object value = field.GetValue(script);
			if (value is Array array && !(value is string))
			{
				for (int i = 0; i < array.Length; i++)
				{
					text.Append(array.GetValue(i) is MonoBehaviour tile
						? Tile(field.Name + "[" + i + "]", tile)
						: Line(field.Name + "[" + i + "]", array.GetValue(i)));
				}
			}
			else if (value is MonoBehaviour tile && Scenes.ownObjects.Contains(tile.GetType()))
			{
				text.Append(Tile(field.Name, tile));
			}
			else
			{
				text.Append(Line(field.Name, value));
			}
		}
		return text.ToString();
	}

	private static string Tile(string name, MonoBehaviour tile)
	{
		return name + " = {" + Show(tile).TrimEnd().Replace("\n", "; ") + "}\n";
	}

	private static string Line(string name, object value)
	{
		string shown;
		switch (value)
		{
			case GameObject gameObject:
				shown = (gameObject.activeSelf ? "on" : "off") + Place(gameObject.transform);
				break;
			case Text label:
				shown = "\"" + label.text + "\"" + Look(label, label.color);
				break;
			case Image image:
				shown = (image.sprite == null ? "no sprite" : image.sprite.name) + Look(image, image.color);
				break;
			case Slider slider:
				shown = slider.value.ToString(CultureInfo.InvariantCulture);
				break;
			case Button button:
				shown = button.interactable ? "interactable" : "not interactable";
				break;
			case InputField field:
				shown = "\"" + field.text + "\"";
				break;
			case AudioSource source:
				shown = source.isPlaying ? "playing" : "stopped";
				break;
			case Sprite sprite:
				shown = sprite.name;
				break;
			case Component _:
				return string.Empty;
			default:
				shown = Convert.ToString(value, CultureInfo.InvariantCulture);
				break;
		}
		return name + " = " + shown + "\n";
	}

	private static string Place(Transform transform)
	{
		string place = transform.position.x != 0f || transform.position.y != 0f ? " at " + transform.position : string.Empty;
		return transform.localScale.x != 1f ? place + " scale " + transform.localScale.x.ToString("0.00", CultureInfo.InvariantCulture) : place;
	}

	private static string Look(Behaviour graphic, Color color)
	{
		return (color.r == 1f && color.g == 1f && color.b == 1f && color.a == 1f ? string.Empty : " " + color) + (graphic.enabled ? string.Empty : " off");
	}
}
