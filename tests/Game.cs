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
		// Every saved key goes, so the Program.Start in Restart sees a first run.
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

	/// <summary>
	/// Returns what each command returned plus anything written to the console meanwhile. The
	/// console is put back even when a command throws.
	/// </summary>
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

	// A new game (ResetData 1) or a continued one (0) from the given saved keys, past the story.
	public static GuiManager Play(int resetData, params string[] saved)
	{
		Fresh();
		foreach (string kv in saved)
		{
			// Each entry must read key=integer. Without '=', p[1] throws.
			string[] p = kv.Split('=');
			PlayerPrefs.SetInt(p[0], int.Parse(p[1]));
		}
		// Restarting after the keys are written makes the program load them as saved data.
		Restart();
		Do("call TitleScript.PushGameStart " + resetData, "call TitleScript.PushLoadButton", "wait 0.1");
		return SkipStory();
	}

	public static GuiManager SkipStory()
	{
		GuiManager gm = The<GuiManager>();
		// Gives up after 100 taps, about 10 s of game time, and returns even if isMove never
		// turned true.
		for (int i = 0; i < 100 && !gm.isMove; i++)
		{
			Do("tap", "wait 0.1");
		}
		return gm;
	}

	public static string Box(int i)
	{
		return The<ItemBox>().ItemBoxObj[i].transform.Find("ItemImage").GetComponent<Image>().sprite.name;
	}

	public static T The<T>() where T : Component
	{
		return (T)Object.FindObjectOfType(typeof(T));
	}

	public static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	public static int Pref(string key)
	{
		// A key that was never saved, or was deleted, reads as -99.
		return PlayerPrefs.GetInt(key, -99);
	}
}
