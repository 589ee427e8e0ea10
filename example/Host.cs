// The host's part, which Unity does in the game: builds the scenes from the real classes of src/
// with their fields set as the scenes set them, and feeds a player's typed commands, one frame
// after each. Blank placeholders stand for the art.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Registers Build before Start first calls PlayerLoop.Load, which builds scenes only through it.
/// </summary>
public static class Host {

	/// <summary>
	/// Set by Application.quitting. Main and the frame loop in Run stop on it, and Start clears it.
	/// </summary>
	public static bool quit;

	static Host () {
		PlayerLoop.buildScene = Build;
		Application.quitting += () => quit = true;
	}

	static void Main () {
		Start();
		Console.WriteLine(Status());
		string line;
		while(!quit && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine(Run(line));
		}
	}

	/// <summary>
	/// Opens "Main Menu" and runs its first frame.
	/// </summary>
	public static void Start () {
		// Scene 1 is the menu in Build, and this frame gives its scripts their Start and first
		// Update.
		quit = false;
		PlayerLoop.Load(1);
		PlayerLoop.Frame(1 / 60f);
	}

	/// <summary>
	/// Carries out one command, runs one frame (wait N runs N more) and tells what is shown.
	/// </summary>
	public static string Run (string line) {
		// A missing argument, as in a bare click, makes words[1] throw into the catch below.
		string[] words = line.Split(' ');
		// Every command runs one frame; wait N adds N, so wait 9 runs ten frames.
		int frames = 1;
		// Hidden cars are inactive and menu cars keep the default tag, so this is the shown race
		// car, or null in the menu, where lift, crash and finish then fail into the catch.
		GameObject car = PlayerLoop.objects.FirstOrDefault(o => o.activeSelf && o.tag == "Player");
		try
		{
			switch(words[0])
			{
			case "click":
				// The cast gives both sides of ?? one type. With neither GUI active, gui is null
				// and the next line throws into the catch.
				MonoBehaviour gui = (MonoBehaviour)Object.FindObjectOfType<MenuGUI>() ?? Object.FindObjectOfType<GameGUI>();
				// DeclaredOnly limits clicks to public methods that the GUI class itself declares.
				MethodInfo handler = gui.GetType().GetMethod(words[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if(handler == null)
				{
					return "no button calls " + words[1];
				}
				// A handler's own exception arrives wrapped in TargetInvocationException, which
				// the filter lets through instead of reporting it as a bad command.
				handler.Invoke(gui, null);
				break;
			case "key":
				// Frame clears released keys after Update, so each Escape needs its own command.
				Input.Release(Enum.Parse<KeyCode>(words[1]));
				break;
			case "wait":
				frames += int.Parse(words[1]);
				break;
			case "lift":
				car.transform.position = new Vector3(car.transform.position.x, float.Parse(words[1]), car.transform.position.z);
				break;
			case "crash":
				Find("Barrier").SendMessage("OnCollisionEnter", new Collision { transform = car.transform });
				break;
			case "finish":
				GameObject zone = Find("Finish");
				// Both sides get the trigger: the zone's CompleteTrigger sees the car's collider,
				// and the car's CheckCollision sees the zone's.
				zone.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
				car.SendMessage("OnTriggerEnter", zone.GetComponent<Collider>());
				break;
			default:
				return "unknown command: " + line;
			}
		}
		catch(Exception e) when(!(e is TargetInvocationException))
		{
			return "cannot do '" + line + "' here: " + e.Message;
		}
		for(int i = 0; i < frames && !quit; i++)
		{
			PlayerLoop.Frame(1 / 60f);
		}
		return Status();
	}

	/// <summary>
	/// Matches inactive objects too, and returns null if no object has the name.
	/// </summary>
	public static GameObject Find (string name) {
		return PlayerLoop.objects.FirstOrDefault(o => o.name == name);
	}

	static string Status () {
		string status = "scene " + Application.loadedLevel + " |";
		foreach(GameObject o in PlayerLoop.objects.Where(o => o.activeSelf && (o.name.EndsWith("Panel") || o.name.StartsWith("car"))))
		{
			status += " " + o.name;
		}
		GameGUI game = Object.FindObjectOfType<GameGUI>();
		// Only the race scene has a GameGUI, so the menu instead reports the pulsing button's
		// scale.
		if(game != null)
		{
			status += " | timer " + game.gameTimer.text + " money " + Find("Money").GetComponent<Text>().text + " | camera " + game.RCC_Cam.mode
				+ " steering " + (RCC_Settings.Instance.useAccelerometerForSteering ? "tilt" : RCC_Settings.Instance.useSteeringWheelForSteering ? "wheel" : "none")
				+ " | barrier " + Find("Barrier").transform.eulerAngles.x;
		}
		else
		{
			status += " | pulse " + Find("NoAdsButton").transform.localScale.x.ToString("0.000");
		}
		return status + " | timeScale " + Time.timeScale + " audio " + (AudioListener.pause ? "paused" : "on")
			+ " | saved Sound " + PlayerPrefs.GetInt("Sound") + " PlayerCar " + PlayerPrefs.GetInt("PlayerCar") + " UnlockedLevels " + PlayerPrefs.GetInt("UnlockedLevels");
	}

	/// <summary>
	/// PlayerLoop.Load calls this after emptying the object list, and each GameObject constructor
	/// adds itself, so everything made here is the new scene. Index 1 is the menu, and every other
	/// index is the same race scene.
	/// </summary>
	static void Build (int index) {
		if(index == 1)
		{
			MenuGUI menu = new GameObject("MenuGUI").AddComponent<MenuGUI>();
			menu.MenuPanel = new GameObject("MenuPanel");
			menu.ExitPanel = Hidden("ExitPanel");
			menu.LevelPanel = Hidden("LevelPanel");
			menu.SelectCarPanel = Hidden("SelectCarPanel");
			menu.LoadingPanel = Hidden("LoadingPanel");
			menu.NextButton = new GameObject("NextButton");
			menu.PreviousButton = new GameObject("PreviousButton");
			GameObject[] cars = Cars();
			menu.car1 = cars[0];
			menu.car2 = cars[1];
			menu.car3 = cars[2];
			menu.car4 = cars[3];
			menu.car5 = cars[4];
			menu.soundOn = new Sprite { name = "soundOn" };
			menu.soundOff = new Sprite { name = "soundOff" };
			menu.soundButton = new GameObject("SoundButton").AddComponent<Button>();
			menu.soundButton.gameObject.AddComponent<Image>();
			UnlockLevels levels = menu.LevelPanel.AddComponent<UnlockLevels>();
			// All six level buttons start locked. The tests expect UnlockLevels to open as many as
			// are saved, with the locks hidden to match.
			levels.levelButtons = Enumerable.Range(1, 6).Select(i => new GameObject("Level" + i).AddComponent<Button>()).ToArray();
			foreach(Button button in levels.levelButtons)
			{
				button.interactable = false;
			}
			levels.locks = Enumerable.Range(1, 6).Select(i => new GameObject("Lock" + i)).ToArray();
			menu.LoadingPanel.AddComponent<CheckLevelToLoad>();
			new GameObject("TopBanner").AddComponent<TopBanner>();
			yooeffect pulse = new GameObject("NoAdsButton").AddComponent<yooeffect>();
			pulse.min = 1;
			pulse.max = 1.2f;
			pulse.noaddbtn = pulse.gameObject;
		}
		else
		{
			GameGUI game = new GameObject("GameGUI").AddComponent<GameGUI>();
			game.HUDPanel = new GameObject("HUDPanel");
			game.PausePanel = Hidden("PausePanel");
			game.CompletePanel = Hidden("CompletePanel");
			game.FailedPanel = Hidden("FailedPanel");
			game.gameTimer = new GameObject("Timer").AddComponent<Text>();
			game.RCC_Cam = new GameObject("Camera").AddComponent<RCC_Camera>();
			game.RCC_Mob = new GameObject("MobileButtons").AddComponent<RCC_MobileButtons>();
			Text money = new GameObject("Money").AddComponent<Text>();
			GameObject[] cars = Cars();
			game.car1 = cars[0];
			game.car2 = cars[1];
			game.car3 = cars[2];
			game.car4 = cars[3];
			game.car5 = cars[4];
			GameObject barrier = new GameObject("Barrier");
			barrier.AddComponent<BarrierRotation>().speed = 3;
			// The barrier shares the cars' CheckCollision wiring to the panels and money text, but
			// only the cars take the Player tag.
			foreach(GameObject o in cars.Append(barrier))
			{
				o.tag = o == barrier ? "Untagged" : "Player";
				CheckCollision check = o.AddComponent<CheckCollision>();
				check.failedPanel = game.FailedPanel;
				check.HUDPanel = game.HUDPanel;
				check.completePanel = game.CompletePanel;
				check.Dollar = money;
				o.AddComponent<Collider>();
			}
			GameObject zone = new GameObject("Finish") { tag = "Complete" };
			zone.AddComponent<Collider>();
			CompleteTrigger trigger = zone.AddComponent<CompleteTrigger>();
			trigger.HUDPanel = game.HUDPanel;
			trigger.CompletePanel = game.CompletePanel;
		}
	}

	/// <summary>
	/// Switched off at once; with no scripts yet, the OnDisable it sends reaches nothing.
	/// </summary>
	static GameObject Hidden (string name) {
		GameObject o = new GameObject(name);
		o.SetActive(false);
		return o;
	}

	/// <summary>
	/// car1 to car5, with car1 shown.
	/// </summary>
	static GameObject[] Cars () {
		// i runs from 1 to 5, so the array index is the car's number minus one.
		return Enumerable.Range(1, 5).Select(i => i == 1 ? new GameObject("car1") : Hidden("car" + i)).ToArray();
	}
}
