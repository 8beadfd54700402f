// The start: does what Unity does for the game and no more. It registers the scene table, loads scene 0,
// runs frames with a fixed step in real time, and plays the player's actions read from standard input or a script.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Program
{
	const float Step = 1f / 30f;

	static int Main(string[] args)
	{
		int scene = 0;
		string script = null;
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--scene")
				scene = int.Parse(args[++i]);
			else if (args[i] == "--script")
				script = args[++i];
		}

		Scenes.Register();
		if (scene == 0)
			Engine.LoadFirstScene();
		else
			UnityEngine.SceneManagement.SceneManager.LoadScene(scene);

		var lines = new BlockingCollection<string>();
		var reader = new Thread(() =>
		{
			TextReader input = script != null ? new StreamReader(script) : Console.In;
			string line;
			while ((line = input.ReadLine()) != null)
				lines.Add(line);
			lines.Add("quit");
		}) { IsBackground = true };
		reader.Start();

		while (!Engine.HasQuit)
		{
			string line;
			if (lines.TryTake(out line))
			{
				if (!Act(line.Trim()))
					break;
			}
			Frame();
		}
		Engine.SendApplicationQuit();
		return 0;
	}

	// One frame of Step seconds, paced to the clock so that the server's answers come in game time as on a device.
	static void Frame()
	{
		long start = Environment.TickCount64;
		Engine.Step(Step);
		int rest = (int)(Step * 1000) - (int)(Environment.TickCount64 - start);
		if (rest > 0)
			Thread.Sleep(rest);
	}

	static void Frames(float seconds)
	{
		for (float t = 0; t < seconds; t += Step)
			Frame();
	}

	static bool Act(string line)
	{
		if (line.Length == 0 || line.StartsWith("#"))
			return true;
		Console.WriteLine("> " + line);
		string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words[0])
			{
				case "quit":
					return false;
				case "wait":
					Frames(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
					break;
				case "tree":
					Tree();
					break;
				case "click":
					Click(Find(line.Substring(6).Trim()));
					break;
				case "type":
					Find(words[1]).GetComponent<InputField>().text = words.Length > 2 ? words[2] : "";
					break;
				case "key":
					Engine.KeyTap((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
					break;
				case "tilt":
					Engine.SetAcceleration(new Vector3(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture), 0f, 0f));
					break;
				case "swipe":
					Swipe(words[1]);
					break;
				case "away":
					Away(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
					break;
				default:
					Console.WriteLine("? click <path> | type <path> <text> | key <KeyCode> | swipe left|right|up|down | tilt <x> | wait <seconds> | away <seconds> | tree | quit");
					break;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("! " + e.Message);
		}
		return true;
	}

	// An active object (as tree shows them) by its path; "Name#2" in a path picks the third of the same-named objects there (list rows).
	static GameObject Find(string path)
	{
		GameObject go = path.Contains('#') ? null : Engine.FindByPath(path);
		Transform[] level = Array.ConvertAll(Engine.RootObjects(), g => g.transform);
		foreach (string part in path.Contains('#') ? path.Split('/') : new string[0])
		{
			string[] name = part.Split('#');
			Transform[] same = Array.FindAll(level, t => t.name == name[0] && t.gameObject.activeInHierarchy);
			int n = name.Length > 1 ? int.Parse(name[1]) : 0;
			go = n < same.Length ? same[n].gameObject : null;
			if (go == null)
				break;
			level = new Transform[go.transform.childCount];
			for (int i = 0; i < level.Length; i++)
				level[i] = go.transform.GetChild(i);
		}
		if (go == null || !go.activeInHierarchy)
			throw new ArgumentException("no object " + path);
		return go;
	}

	// A tap on the object: what the EventSystem hands to its click handlers.
	static void Click(GameObject go)
	{
		var data = new PointerEventData(EventSystem.current) { pointerPress = go };
		foreach (IPointerClickHandler handler in go.GetComponents<IPointerClickHandler>())
			handler.OnPointerClick(data);
	}

	// A finger drag of a fifth of the screen over a few frames.
	static void Swipe(string direction)
	{
		var from = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
		Vector3 way = direction == "left" ? Vector3.left : direction == "right" ? Vector3.right : direction == "up" ? Vector3.up : Vector3.down;
		for (int i = 0; i <= 4; i++)
		{
			Engine.SetMouse(from + way * (Screen.height / 5f) * i / 4f, true);
			Frame();
		}
		Engine.SetMouse(from + way * (Screen.height / 5f), false);
		Frame();
	}

	// The player leaves the app (it loses focus and pauses), the real time passes without frames, and comes back.
	static void Away(float seconds)
	{
		Engine.SendApplicationFocus(false);
		Engine.SendApplicationPause(true);
		Thread.Sleep((int)(seconds * 1000));
		Engine.PassRealTime(seconds);
		Engine.SendApplicationPause(false);
		Engine.SendApplicationFocus(true);
	}

	// The active objects, indented by depth, with the texts they show.
	static void Tree()
	{
		var sb = new StringBuilder();
		foreach (GameObject root in Engine.RootObjects())
			Tree(root.transform, 0, sb);
		Console.Write(sb.ToString());
	}

	static void Tree(Transform t, int depth, StringBuilder sb)
	{
		if (!t.gameObject.activeInHierarchy)
			return;
		sb.Append(' ', depth * 2).Append(t.name);
		Text text = t.GetComponent<Text>();
		if (text != null && !string.IsNullOrEmpty(text.text))
			sb.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
		InputField field = t.GetComponent<InputField>();
		if (field != null)
			sb.Append(" [").Append(field.text).Append(']');
		sb.AppendLine();
		for (int i = 0; i < t.childCount; i++)
			Tree(t.GetChild(i), depth + 1, sb);
	}
}
