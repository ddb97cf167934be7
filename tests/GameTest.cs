using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh at the Menu scene, as the example does, on a first run, and
/// plays it with the example's typed commands.
/// </summary>
public abstract class GameTest
{
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		restart();
	}

	/// <summary>Starts the game again on the stored progress, with the game's static flag clear as in
	/// a new process.</summary>
	protected static void restart()
	{
		GameController.isFromGamePlay = false;
		Engine.Reset();
		Commands.start();
	}

	protected string printed => output.ToString();

	protected static void run(params string[] lines)
	{
		foreach (string line in lines)
			Commands.run(line);
	}

	protected static bool active(string name) => GameObject.Find(name);

	protected static string text(string label) => GameObject.Find(label).GetComponent<UILabel>().text;

	/// <summary>Starts a mission from the level selection, as a player does.</summary>
	protected static void play(int stage, int level)
	{
		run("click playMethod", "wait 1", "click levelMissionsMethod0" + stage + " " + level, "wait 1.1");
	}

	protected static void kill(int enemies)
	{
		for (int i = 0; i < enemies * 3; i++)
			run("shoot");
	}

	protected static MenuController menu => GameObject.Find("MenuController").GetComponent<MenuController>();
}
