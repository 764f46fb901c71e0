// The host, in place of the Unity player's start: it loads Scene1, then plays with the commands
// read from standard input, one a line, until quit or the input's end. README.md lists them.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	public static void Main()
	{
		Engine.Open(SceneTable.buildList[0]);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			if (words[0] == "quit")
				break;
			bool known;
			try
			{
				known = Run(words);
			}
			catch (FormatException)
			{
				known = false;
			}
			if (!known)
				Console.WriteLine("commands: wait SECONDS, press NAME, release NAME, tap NAME, drag NAME X Y, show NAME, load SCENE, add NAME SCRIPT, set NAME SCRIPT FIELD VALUE, quit");
		}
	}

	/// <summary>
	/// Runs one command; false when it is not one.
	/// </summary>
	static bool Run(string[] words)
	{
		string command = words[0];
		int n = words.Length;
		// A name may hold spaces, as "bg (2)" does: it is the words between the command and its numbers.
		string Name(int after) => string.Join(" ", words, 1, n - 1 - after);
		float Number(int fromEnd) => float.Parse(words[n - fromEnd], CultureInfo.InvariantCulture);

		if (command == "wait" && n == 2)
			Engine.Wait(Number(1));
		else if (command == "press" && n > 1)
			Engine.Press(Name(0));
		else if (command == "release" && n > 1)
		{
			if (Engine.Held && Engine.Held.name == Name(0))
				Engine.Release();
			else
				Console.WriteLine(Name(0) + " is not pressed");
		}
		else if (command == "tap" && n > 1)
		{
			if (Engine.Press(Name(0)))
				Engine.Release();
		}
		else if (command == "drag" && n > 3)
		{
			if (Engine.Press(Name(2)))
			{
				Engine.Drag(Number(2), Number(1));
				Engine.Release();
			}
		}
		else if (command == "show" && n > 1)
			Show(Name(0));
		else if (command == "load" && n == 2)
			Engine.Open(words[1]);
		else if (command == "add" && n > 2)
		{
			Type type = Script(words[n - 1]);
			if (type != null)
				(GameObject.Find(Name(1)) ?? new GameObject(Name(1))).AddComponent(type);
		}
		else if (command == "set" && n > 4)
			Set(Name(3), words[n - 3], words[n - 2], Number(1));
		else
			return false;
		return true;
	}

	static Type Script(string name)
	{
		Assembly game = typeof(Host).Assembly;
		Type type = game.GetType(name) ?? game.GetType("UnityEngine." + name);
		if (type != null && type.IsSubclassOf(typeof(Component)))
			return type;
		Console.WriteLine("no script " + name);
		return null;
	}

	/// <summary>
	/// Sets a number field of a script, as the inspector would.
	/// </summary>
	static void Set(string name, string script, string field, float value)
	{
		GameObject go = GameObject.Find(name);
		Component component = go ? go.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == script) : null;
		FieldInfo info = component?.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (info == null)
			Console.WriteLine("no field " + field + " of " + script + " on " + name);
		else
			info.SetValue(component, Convert.ChangeType(value, info.FieldType, CultureInfo.InvariantCulture));
	}

	static void Show(string name)
	{
		GameObject go = GameObject.Find(name);
		if (!go)
		{
			Console.WriteLine("no active object " + name);
			return;
		}
		Transform t = go.transform;
		string text = name + ": position " + t.position + ", local " + t.localPosition + ", scale " + t.localScale
			+ ", rotation z " + t.localRotation.eulerAngles.z.ToString("0.##", CultureInfo.InvariantCulture);
		tk2dSprite sprite = go.GetComponent<tk2dSprite>();
		if (sprite)
			text += ", colour " + sprite.color;
		tk2dButton button = go.GetComponent<tk2dButton>();
		if (button)
			text += button.enabled ? ", button enabled" : ", button disabled";
		AudioSource sound = go.GetComponent<AudioSource>();
		if (sound)
			text += sound.isPlaying ? ", sound playing" : ", sound silent";
		Console.WriteLine(text);
	}
}
