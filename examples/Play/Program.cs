/*
 * Runs the game from standard input with no window. Main applies device settings from its
 * arguments, and Start registers the Title and Room builders, loads Title and runs one frame. Each
 * input line then goes through Run, and Main prints what Run returns. Run turns a line into a tap,
 * a script call, a key press, a wait or a dump of the object tree. Reading stops at the end of
 * input or once Application.hasQuit is set, and PlayerPrefs are saved after that.
 */
using System;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Does Unity's part: builds the scenes, runs the frames and passes on typed taps, one command a line.
public static class Program
{
	// Optional settings of the device: screen=WIDTHxHEIGHT platform=Android network=NotReachable language=Japanese
	public static void Main(string[] args)
	{
		foreach (string arg in args)
		{
			// Each argument is key=value, and keys not listed below are skipped.
			// Enum.Parse<T>(string) is case-sensitive, so a value must match the enum member's
			// spelling exactly.
			string[] kv = arg.Split('=');
			if (kv[0] == "screen")
			{
				string[] wh = kv[1].Split('x');
				Screen.SetScreenSize(int.Parse(wh[0]), int.Parse(wh[1]));
			}
			else if (kv[0] == "platform")
			{
				Application.platform = Enum.Parse<RuntimePlatform>(kv[1]);
			}
			else if (kv[0] == "network")
			{
				Application.internetReachability = Enum.Parse<NetworkReachability>(kv[1]);
			}
			else if (kv[0] == "language")
			{
				Application.systemLanguage = Enum.Parse<SystemLanguage>(kv[1]);
			}
		}
		Start();
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
		{
			Console.Write(Run(line));
		}
		PlayerPrefs.Save();
	}

	public static void Start()
	{
		Application.hasQuit = false;
		SceneManager.RegisterScene("Title", Scenes.BuildTitle);
		SceneManager.RegisterScene("Room", Scenes.BuildRoom);
		SceneManager.LoadScene("Title");
		Application.RunFrame();
	}

	// One command; returns what it prints.
	public static string Run(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return string.Empty;
		}
		// arg keeps everything after the command word, inner spaces included, so "tap  Item Box"
		// gives "Item Box". A command with no second word leaves arg null.
		string arg = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : null;
		if (words[0] == "tap" && arg == null)
		{
			Input.Press();
		}
		else if (words[0] == "tap")
		{
			GameObject go = GameObject.Find(arg);
			if (go == null)
			{
				return "no active object " + arg + "\n";
			}
			Input.Tap(go);
		}
		else if (words[0] == "call" && words.Length > 1 && words[1].Contains("."))
		{
			string[] tm = words[1].Split('.');
			// The type name is looked up in the game scripts' assembly exactly as written, so a
			// type in a namespace needs its full name. The target is the first active object
			// carrying that component. Only a public instance method whose parameter count equals
			// the number of trailing words matches, so "call GuiManager.M 3 1" passes the two ints
			// 3 and 1.
			Type type = typeof(GuiManager).Assembly.GetType(tm[0]);
			Component target = type == null ? null : UnityEngine.Object.FindObjectOfType(type) as Component;
			MethodInfo method = type == null ? null : type.GetMethod(tm[1], BindingFlags.Public | BindingFlags.Instance);
			if (target == null || method == null || method.GetParameters().Length != words.Length - 2)
			{
				return "no active " + words[1] + " taking " + (words.Length - 2) + " numbers\n";
			}
			object[] args = new object[words.Length - 2];
			for (int i = 0; i < args.Length; i++)
			{
				int n;
				if (!int.TryParse(words[i + 2], out n))
				{
					return "not a number: " + words[i + 2] + "\n";
				}
				args[i] = n;
			}
			Input.Press();
			method.Invoke(target, args);
		}
		else if (words[0] == "key" && arg != null && Enum.IsDefined(typeof(KeyCode), arg))
		{
			Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg));
		}
		else if (words[0] == "wait" && double.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double seconds))
		{
			// The wait runs 60 frames per requested second, rounded: "wait 1.5" runs 90 frames and
			// "wait 0.005" runs none. The number is parsed with the invariant culture, so the
			// decimal mark is always a dot.
			for (int i = (int)Math.Round(seconds * 60); i > 0 && !Application.hasQuit; i--)
			{
				Application.RunFrame();
			}
			return Application.hasQuit ? "the game quit\n" : string.Empty;
		}
		else if (words[0] == "show")
		{
			StringBuilder sb = new StringBuilder();
			foreach (GameObject go in SceneManager.GetRootGameObjects())
			{
				Show(go.transform, 0, sb);
			}
			return sb.ToString();
		}
		else
		{
			return "unknown command: " + line.Trim() + "\n";
		}
		// The tap, call and key branches fall through to here, so each one runs a single frame
		// before its quit state is reported.
		Application.RunFrame();
		return Application.hasQuit ? "the game quit\n" : string.Empty;
	}

	/// <summary>
	/// Show writes one line per object, indented two spaces per level of depth. A Text's string is
	/// quoted with its newlines written as \n, and an Image's sprite name goes in brackets, e.g. "
	/// TitleImage [Title_J]" for a child of Canvas. An object whose own active flag is off is
	/// skipped together with its whole subtree.
	/// </summary>
	static void Show(Transform t, int depth, StringBuilder sb)
	{
		if (!t.gameObject.activeSelf)
		{
			return;
		}
		sb.Append(new string(' ', depth * 2)).Append(t.name);
		Text text = t.GetComponent<Text>();
		Image image = t.GetComponent<Image>();
		if (text != null)
		{
			sb.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
		}
		if (image != null && image.sprite != null)
		{
			sb.Append(" [").Append(image.sprite.name).Append(']');
		}
		sb.Append('\n');
		foreach (Transform c in t)
		{
			Show(c, depth + 1, sb);
		}
	}
}
