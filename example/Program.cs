// The start program: it does the engine's part. It registers the scenes built in Scenes.cs, starts
// the scene named by its argument (the splash scene without one) and reads one command a line from
// standard input until the input ends.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Host.LoadScene(args.Length > 0 ? args[0] : "Splash");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string answer = Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			if (answer != null)
				Console.WriteLine(answer);
		}
	}

	static bool Number(string word, out float value)
	{
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	/// <summary>Runs one command; what it answers is printed.</summary>
	static string Run(string[] words)
	{
		float x, y;
		KeyCode key;
		switch (words.Length > 0 ? words[0] : "")
		{
			case "touch":
				if (words.Length == 2)
					return Host.Touch(words[1]) ? null : "nothing to touch named " + words[1];
				break;
			case "drag":
				if (words.Length == 3 && Number(words[1], out x) && Number(words[2], out y))
					return Host.Drag(x, y) ? null : "nothing here takes drags";
				break;
			case "mouse":
				if (words.Length == 3 && Number(words[1], out x) && Number(words[2], out y))
				{
					Host.MoveMouse(x, y);
					return null;
				}
				break;
			case "key":
				if (words.Length == 2 && Enum.TryParse(words[1], out key))
				{
					Host.Press(key);
					return null;
				}
				break;
			case "wait":
				if (words.Length == 2 && Number(words[1], out x))
				{
					Host.Run(x);
					return null;
				}
				break;
			case "show":
				if (words.Length == 1)
					return Host.Show();
				break;
		}
		return "can't read: " + string.Join(" ", words);
	}
}
