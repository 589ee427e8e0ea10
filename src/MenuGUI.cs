/*
 * Drives the main menu as a set of panels shown one at a time: Play opens the level list, a level
 * button opens car selection, and SelectCar shows the loading panel, while Escape steps back
 * through the same chain. Level buttons store their number in the static levelNum. Car selection
 * is a carousel of preview objects car1 to car5, one active at a time: Next and Previous move
 * along it, and Update hides Next at car5 and Previous at car1. SelectCar saves the active
 * preview's index as "PlayerCar", which GameGUI.Start reads. Sound flips AudioListener.pause and
 * stores the result under "Sound", which both classes read.
 */
using UnityEngine;
using UnityEngine.UI;


public class MenuGUI : MonoBehaviour 
{
    public GameObject MenuPanel;
    public GameObject ExitPanel;
	public GameObject SelectCarPanel;
	public GameObject LevelPanel;
	public GameObject LoadingPanel;

	public GameObject NextButton;
	public GameObject PreviousButton;

	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car5;

	/// <summary>
	/// Static, so it keeps its value across scene loads and is read without a MenuGUI reference.
	/// </summary>
	public static int levelNum;

	public Sprite soundOn;
	public Sprite soundOff;
	public Button soundButton;

	public Texture heart;

	// Use this for initialization
	void Start () {

		// On first run sound defaults to on (1) and is saved at once.
		if(!PlayerPrefs.HasKey("Sound"))
		{
			PlayerPrefs.SetInt("Sound",1);
			PlayerPrefs.Save();
		}

		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			soundButton.GetComponent<Image>().sprite = soundOff;
		}

		else
		{
			soundButton.GetComponent<Image>().sprite = soundOn;
		}
	}
	
	// Update is called once per frame
	void Update () {

		// Only the first active panel in this order reacts. Menu opens the exit prompt, Exit
		// returns to Menu, SelectCar returns to the level list, and the level list returns to
		// Menu.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(MenuPanel.activeSelf)
			{
				ExitPanel.SetActive(true);
				MenuPanel.SetActive(false);
				AdsManager.Instance.ShowUnityAdmobHeyzap();
			}
		
			else if(ExitPanel.activeSelf)
			{
				MenuPanel.SetActive(true);
				ExitPanel.SetActive(false);
			}

			else if(SelectCarPanel.activeSelf)
			{
				LevelPanel.SetActive(true);
				SelectCarPanel.SetActive(false);
			}

			else if(LevelPanel.activeSelf)
			{
				LevelPanel.SetActive(false);
				MenuPanel.SetActive(true);
			}
		}

		Debug.Log("PC :" + PlayerPrefs.GetInt("PlayerCar"));

		// Worked out again each frame from whichever preview is active, so the buttons follow
		// every Next or Previous call.
		if(car5.activeSelf)
		{
			NextButton.SetActive(false);
		}

		else
		{
			NextButton.SetActive(true);
		}

		if(car1.activeSelf)
		{
			PreviousButton.SetActive(false);
		}

		else
		{
			PreviousButton.SetActive(true);
		}
	}

	public void Play()
	{
		MenuPanel.SetActive(false);
		LevelPanel.SetActive(true);
	}

	public void Exit()
	{
		ExitPanel.SetActive(true);
		MenuPanel.SetActive(false);
	}
     
	public void WaveMode()
	{
	}

	public void SelectLevels()
	{
		LevelPanel.SetActive(true);
		SelectCarPanel.SetActive(false);
	}

	public void SurvivalMode()
	{
	}

	/// <summary>
	/// Levels 1, 3 and 5 also request an interstitial ad; levels 2, 4 and 6 do not.
	/// </summary>
	public void Level1()
	{
		levelNum = 1;
		SelectCarPanel.SetActive(true);
		AdsManager.Instance.ShowInterstitial();
		LevelPanel.SetActive(false);
	}

	public void Level2()
	{
		levelNum = 2;
		SelectCarPanel.SetActive(true);
		LevelPanel.SetActive(false);
	}

	public void Level3()
	{
		levelNum = 3;
		SelectCarPanel.SetActive(true);
		AdsManager.Instance.ShowInterstitial();
		LevelPanel.SetActive(false);
	}

	public void Level4()
	{
		levelNum = 4;
		SelectCarPanel.SetActive(true);
		LevelPanel.SetActive(false);
	}

	public void Level5()
	{
		levelNum = 5;
		SelectCarPanel.SetActive(true);
		AdsManager.Instance.ShowInterstitial();
		LevelPanel.SetActive(false);
	}

	public void Level6()
	{
		levelNum = 6;
		SelectCarPanel.SetActive(true);
		LevelPanel.SetActive(false);
	}

    public void No()
    {
        MenuPanel.SetActive(true);
        ExitPanel.SetActive(false);
    }

	public void Yes()
	{
		Application.Quit();
	}

	public void RateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dorravel.city.car.racing.fast.tracks.driving.game.free");
	}

	public void MoreGames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=DorraVel+Games");
	}

	/// <summary>
	/// Steps car1 to car2 to car3 to car4 to car5. With car5 active no branch matches and nothing
	/// changes.
	/// </summary>
	public void Next()
	{
		if(car1.activeSelf)
		{
			car1.SetActive(false);
			car2.SetActive(true);
			car3.SetActive(false);
			car4.SetActive(false);

		}

		else if(car2.activeSelf)
		{
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(true);
			car4.SetActive(false);
			
		}

		else if(car3.activeSelf)
		{
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(false);
			car4.SetActive(true);
			
		}

		else if(car4.activeSelf)
		{
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(false);
			car4.SetActive(false);
			car5.SetActive(true);
			
		}
	}

	/// <summary>
	/// Steps back from car5 to car1. With car1 active nothing changes.
	/// </summary>
	public void Previous()
	{
		if(car2.activeSelf)
		{
			car1.SetActive(true);
			car2.SetActive(false);
			car3.SetActive(false);
			car4.SetActive(false);
			car5.SetActive(false);
			
		}

		else if(car3.activeSelf)
		{
			car1.SetActive(false);
			car2.SetActive(true);
			car3.SetActive(false);
			car4.SetActive(false);
			car5.SetActive(false);
		}

		else if(car4.activeSelf)
		{
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(true);
			car4.SetActive(false);
			car5.SetActive(false);
			
		}

		else if(car5.activeSelf)
		{
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(false);
			car4.SetActive(true);
			car5.SetActive(false);
		}		
	}

	/// <summary>
	/// The saved index is the car number minus one, so car3 gives 2. The first active preview in
	/// order wins. If none is active, no value is written and the panels stay as they are.
	/// </summary>
	public void SelectCar()
	{
		if(car1.activeSelf)
		{
			PlayerPrefs.SetInt("PlayerCar", 0);
			SelectCarPanel.SetActive(false);
			LoadingPanel.SetActive(true);
		}

		else if(car2.activeSelf)
		{
			PlayerPrefs.SetInt("PlayerCar", 1);
			SelectCarPanel.SetActive(false);
			LoadingPanel.SetActive(true);
		}

		else if(car3.activeSelf)
		{
			PlayerPrefs.SetInt("PlayerCar", 2);
			SelectCarPanel.SetActive(false);
			LoadingPanel.SetActive(true);
		}

		else if(car4.activeSelf)
		{
			PlayerPrefs.SetInt("PlayerCar", 3);
			SelectCarPanel.SetActive(false);
			LoadingPanel.SetActive(true);
		}

		else if(car5.activeSelf)
		{
			PlayerPrefs.SetInt("PlayerCar", 4);
			SelectCarPanel.SetActive(false);
			LoadingPanel.SetActive(true);
		}
	}

	public void BuyCar()
	{

	}

	/// <summary>
	/// Same panel change as SelectLevels.
	/// </summary>
	public void SelectCarBack()
	{
		LevelPanel.SetActive(true);
		SelectCarPanel.SetActive(false);
	}

	public void Share()
	{
		// Passes a title and the store link to SocialNetworks.ShareURL.
		SocialNetworks.ShareURL("City Car Racing: Fast Tracks Driving ", "https://play.google.com/store/apps/details?id=com.dorravel.city.car.racing.fast.tracks.driving.game.free");
	}

	public void Sound()
	{
		// The current state comes from AudioListener.pause, not from the saved value. 1 means
		// sound on and 0 means muted, matching GameGUI.Start.
		if (AudioListener.pause )
		{
			PlayerPrefs.SetInt("Sound", 1); 
			AudioListener.pause=false;
			soundButton.GetComponent<Image>().sprite = soundOn;
		}
		else
		{
			PlayerPrefs.SetInt("Sound", 0); 
			AudioListener.pause=true;
			soundButton.GetComponent<Image>().sprite = soundOff;
		}
	}

	void OnGUI()
	{
	}
}
