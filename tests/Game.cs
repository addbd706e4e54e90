using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game as a player does, through examples/Play's host and scenes.
static class Game
{
	// A first start on a desktop with a network and a 9:16 screen, no saved data.
	public static void Fresh()
	{
		PlayerPrefs.DeleteAll();
		Restart();
	}

	// Starts the program again, keeping what was saved.
	public static void Restart()
	{
		Application.platform = RuntimePlatform.LinuxPlayer;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Screen.SetScreenSize(1080, 1920);
		Program.Start();
	}

	public static string Do(params string[] lines)
	{
		StringWriter printed = new StringWriter();
		TextWriter console = System.Console.Out;
		System.Console.SetOut(printed);
		try
		{
			foreach (string line in lines)
			{
				printed.Write(Program.Run(line));
			}
		}
		finally
		{
			System.Console.SetOut(console);
		}
		return printed.ToString();
	}

	public static T The<T>() where T : Component
	{
		return (T)Object.FindObjectOfType(typeof(T));
	}

	public static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	public static string Text(GameObject go)
	{
		return go.GetComponent<Text>().text;
	}

	public static int Pref(string key)
	{
		return PlayerPrefs.GetInt(key, -99);
	}
}
