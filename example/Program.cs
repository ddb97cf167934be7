using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Starts the game at the Menu scene and reads typed commands, one a line, until quit, the end of
// input or the game's own Application.Quit.
Commands.start();
string line;
while (!Engine.quitting && (line = Console.ReadLine()) != null && line.Trim() != "quit")
	Commands.run(line);

/// <summary>
/// What a player does on the device: a tap on a button, the back key, the slider, waiting. The
/// tests send the same commands.
/// </summary>
public static class Commands
{
	public static void start()
	{
		Scenes.register();
		Engine.LoadLevel("Menu");
		Engine.Frame();
	}

	public static void run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		if (command == "click" && words.Length > 1)
			click(words[1], words.Length > 2 ? words[2] : null);
		else if (line.Trim() == "key escape")
		{
			Engine.Press(KeyCode.Escape);
			Engine.Frame();
		}
		else if (command == "slide" && words.Length > 1)
			slide(float.Parse(words[1], CultureInfo.InvariantCulture));
		else if (command == "wait" && words.Length > 1)
			wait(float.Parse(words[1], CultureInfo.InvariantCulture));
		else if (command == "shoot")
			shoot();
		else if (command == "show")
			show();
		else
			Console.WriteLine("Unknown command: " + line + " (click METHOD [BUTTON], key escape, slide VALUE, wait SECONDS, shoot, show, quit)");
	}

	/// <summary>What an NGUI button does: UIButton.current is the button, and its method is called on
	/// the script of the loaded scene that has it.</summary>
	static void click(string method, string button)
	{
		MonoBehaviour script = Engine.Active<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
		if (script == null)
		{
			Console.WriteLine("No button here calls " + method);
			return;
		}
		if (button != null)
		{
			GameObject pressed = new GameObject(button);
			Engine.Prefab(pressed);
			UIButton.current = pressed.AddComponent<UIButton>();
		}
		script.SendMessage(method);
		Engine.Frame();
	}

	// The scene connects the settings slider to rotationSenstivitySliderMethod.
	static void slide(float value)
	{
		GameObject slider = GameObject.Find("RotationSlider");
		if (!slider)
		{
			Console.WriteLine("The settings are closed");
			return;
		}
		slider.GetComponent<UISlider>().value = value;
		click("rotationSenstivitySliderMethod", null);
	}

	static void wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 30) && !Engine.quitting; i++)
			Engine.Frame();
	}

	// The player's weapon (UFPS) hurts the nearest live enemy by sending it Damage.
	static void shoot()
	{
		GameObject player = GameObject.Find("PlayerController");
		EnemyController enemy = Engine.Active<EnemyController>().OrderBy(e => Vector3.Distance(e.transform.position, player.transform.position)).FirstOrDefault();
		if (enemy == null)
			Console.WriteLine("Nothing to shoot");
		else
			enemy.SendMessage("Damage", 1f);
		Engine.Frame();
	}

	static void show()
	{
		Console.WriteLine("Scene: " + Application.loadedLevelName);
		Console.WriteLine("Objects: " + string.Join(", ", Engine.Active<Transform>().Select(t => t.name)));
		foreach (UILabel label in Engine.Active<UILabel>())
			Console.WriteLine("Label " + label.name + ": " + label.text);
		GameObject bar = GameObject.Find("PlayerHealthBar");
		if (bar)
			Console.WriteLine("Health bar: " + bar.GetComponent<UISprite>().width);
		Console.WriteLine("PlayerPrefs: " + string.Join(", ", File.ReadAllLines(PlayerPrefs.path)));
	}
}
