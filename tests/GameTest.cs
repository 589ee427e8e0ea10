using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh "Main Menu" of the example, with empty prefs, and plays it by
/// the example's commands.
/// </summary>
public abstract class GameTest {

	protected GameTest () {
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.pause = false;
		RCC_Settings.Instance = new RCC_Settings();
		MenuGUI.levelNum = 0;
		Host.Start();
	}

	protected static void Run (params string[] commands) {
		foreach(string command in commands)
		{
			Assert.StartsWith("scene ", Host.Run(command));
		}
	}

	/// <summary>
	/// What the game logs (ads, links, shares) while play runs.
	/// </summary>
	protected static string Logged (Action play) {
		TextWriter error = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetError(log);
		try
		{
			play();
		}
		finally
		{
			Console.SetError(error);
		}
		return log.ToString();
	}

	/// <summary>
	/// From the menu into the race of that level, with the car shown in the preview, started.
	/// </summary>
	protected static void Race (string level = "Level1", params string[] preview) {
		Run("click Play", "click " + level);
		Run(preview);
		Run("click SelectCar", "wait 0");
	}

	protected static string Shown (string prefix, string suffix = "") {
		return string.Join(" ", PlayerLoop.objects.Where(o => o.activeSelf && o.name.StartsWith(prefix) && o.name.EndsWith(suffix)).Select(o => o.name));
	}

	protected static string Panels () {
		return Shown("", "Panel");
	}

	protected static bool[] OpenLevels () {
		UnlockLevels levels = Object.FindObjectOfType<UnlockLevels>();
		Assert.Equal(levels.levelButtons.Select(b => b.interactable), levels.locks.Select(l => !l.activeSelf));
		return levels.levelButtons.Select(b => b.interactable).ToArray();
	}
}
