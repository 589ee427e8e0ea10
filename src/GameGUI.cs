/*
 * Runs the in-game screen. Start moves the banner ad to the top, forces steering-wheel input,
 * resumes play, applies the saved sound setting and activates the one car whose index (0 to 4)
 * MenuGUI.SelectCar saved under "PlayerCar". Each frame, Update counts up a mm:ss timer while the
 * pause panel is hidden. In build indices 2 to 6 it also calls RCC_Cam.WHEEL() whenever a car is
 * above a height set for that scene. The public methods are button handlers: Pause and Resume
 * switch Time.timeScale and the HUD and pause panels, the others reload or change scenes or swap
 * the steering mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameGUI : MonoBehaviour {

	public GameObject HUDPanel;
	public GameObject PausePanel;
	public GameObject CompletePanel;
	public GameObject FailedPanel;

	public Text gameTimer;
	/// <summary>
	/// Seconds of unpaused play, added up from Time.deltaTime in Update and shown in gameTimer.
	/// </summary>
	public float timer = 0.0f;

	public RCC_Camera RCC_Cam;
	public RCC_MobileButtons RCC_Mob;

	/// <summary>
	/// Cached in Start from the car fields and read by Update for all five cars, active or not.
	/// </summary>
	private Transform car1T;
	private Transform car2T;
	private Transform car3T;
	private Transform car4T;
	private Transform car5T;

	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car5;

	// Use this for initialization
	void Start () { 

		// Any current banner is hidden before a new one is requested at the top of the screen.
		AdsManager.Instance.HideBanner();
		AdsManager.Instance.ShowBannerAtTop();

		car1T = car1.transform;
		car2T = car2.transform;
		car3T = car3.transform;
		car4T = car4.transform;
		car5T = car5.transform;

		// Every scene starts in wheel mode, so the first Controls call switches to the
		// accelerometer.
		RCC_Settings.Instance.useAccelerometerForSteering = false;
		RCC_Settings.Instance.useSteeringWheelForSteering = true;

		// Time.timeScale carries over between scene loads, so this unfreezes a scene that was
		// loaded from the pause menu and shows the HUD.
		Resume();

		// A missing "Sound" key reads as 0 and mutes audio; MenuGUI.Start writes 1 on first run to
		// avoid that.
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			AudioListener.pause = true;
		}
		else
		{
			AudioListener.pause = false;
		}

		// Index 0 to 4 maps to car1 to car5. Any other value leaves every car as it was placed in
		// the scene.
		if(PlayerPrefs.GetInt("PlayerCar") == 0)
		{
			car1.SetActive(true);
			car2.SetActive(false);
			car3.SetActive(false);
			car4.SetActive(false);
			car5.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("PlayerCar") == 1)
		{
			car1.SetActive(false);
			car2.SetActive(true);
			car3.SetActive(false);
			car4.SetActive(false);
			car5.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("PlayerCar") == 2)
		{
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(true);
			car4.SetActive(false);
			car5.SetActive(false);
		}

		else if(PlayerPrefs.GetInt("PlayerCar") == 3)
		{
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(false);
			car4.SetActive(true);
			car5.SetActive(false);
		}

		else if(PlayerPrefs.GetInt("PlayerCar") == 4)
		{
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(false);
			car4.SetActive(false);
			car5.SetActive(true);
		}

	}
	
	// Update is called once per frame
	void Update () {

		// Example: timer = 125.7 gives (int)(125.7/60) = 2 and (int)(125.7%60) = 5, so the text
		// shows "02:05".
		if(!PausePanel.activeSelf)
		{
			timer = timer + Time.deltaTime;
			gameTimer.text = string.Format("{0:00}:{1:00}", (int)(timer / 60), (int)(timer % 60));
		}

		// Application.loadedLevel is the build index. The height limit is 765 in scene 2, 756 in
		// scene 3 and 757 in scenes 4 to 6. WHEEL is called once per car above the limit, on every
		// frame it stays there.
		if(Application.loadedLevel == 2)
		{
			if(car1T.transform.position.y > 765.0f) 
			{
				RCC_Cam.WHEEL();
			}

			if(car2T.transform.position.y > 765.0f) 
			{
				RCC_Cam.WHEEL();
			}

			if(car3T.transform.position.y > 765.0f) 
			{
				RCC_Cam.WHEEL();
			}

			if(car4T.transform.position.y > 765.0f) 
			{
				RCC_Cam.WHEEL();
			}

			if(car5T.transform.position.y > 765.0f) 
			{
				RCC_Cam.WHEEL();
			}

		}

		if(Application.loadedLevel == 3)
		{
			if(car1T.transform.position.y > 756.0f) 
			{
				RCC_Cam.WHEEL();
			}
			
			if(car2T.transform.position.y > 756.0f) 
			{
				RCC_Cam.WHEEL();
			}
			
			if(car3T.transform.position.y > 756.0f) 
			{
				RCC_Cam.WHEEL();
			}
			
			if(car4T.transform.position.y > 756.0f) 
			{
				RCC_Cam.WHEEL();
			}
			
			if(car5T.transform.position.y > 756.0f) 
			{
				RCC_Cam.WHEEL();
			}
		}

		if(Application.loadedLevel == 4)
		{
			if(car1T.transform.position.y > 757.0f) 
			{
				RCC_Cam.WHEEL();
			}
			
			if(car2T.transform.position.y > 757.0f) 
			{
				RCC_Cam.WHEEL();
			}
			
			if(car3T.transform.position.y > 757.0f) 
			{
				RCC_Cam.WHEEL();
			}
			
			if(car4T.transform.position.y > 757.0f) 
			{
				RCC_Cam.WHEEL();
			}
			
			if(car5T.transform.position.y > 757.0f) 
			{
				RCC_Cam.WHEEL();
			}
		}

		if(Application.loadedLevel == 5)
		{
			if(car1T.transform.position.y > 757.0f) 
			{
				RCC_Cam.WHEEL();
			}
			
			if(car2T.transform.position.y > 757.0f) 
			{
				RCC_Cam.WHEEL();
			}
			
			if(car3T.transform.position.y > 757.0f) 
			{
				RCC_Cam.WHEEL();
			}
			
			if(car4T.transform.position.y > 757.0f) 
			{
				RCC_Cam.WHEEL();
			}
			
			if(car5T.transform.position.y > 757.0f) 
			{
				RCC_Cam.WHEEL();
			}
		}

		if(Application.loadedLevel == 6)
		{
			if(car1T.transform.position.y > 757.0f) 
			{
				RCC_Cam.WHEEL();
			}
			
			if(car2T.transform.position.y > 757.0f) 
			{
				RCC_Cam.WHEEL();
			}
			
			if(car3T.transform.position.y > 757.0f) 
			{
				RCC_Cam.WHEEL();
			}
			
			if(car4T.transform.position.y > 757.0f) 
			{
				RCC_Cam.WHEEL();
			}
			
			if(car5T.transform.position.y > 757.0f) 
			{
				RCC_Cam.WHEEL();
			}
		}
		
	}

	/// <summary>
	/// Clears the shared PauseCheck.paused flag as well as restoring normal time.
	/// </summary>
	public void Resume()
	{

		Time.timeScale = 1.0f;
		PauseCheck.paused = false;
		
		PausePanel.SetActive(false);
		HUDPanel.SetActive(true);

	}
	
	/// <summary>
	/// At timeScale 0, deltaTime is 0, so physics and the timer stop while Update still runs.
	/// </summary>
	public void Pause()
	{

		PausePanel.SetActive(true);
		HUDPanel.SetActive(false);

		Time.timeScale = 0;

	}
	
	/// <summary>
	/// Reloads the current build index. Resetting timeScale means a restart from the pause menu
	/// does not open frozen.
	/// </summary>
	public void Restart()
	{

		Application.LoadLevel(Application.loadedLevel);
			Time.timeScale = 1.0f;
			
	}
	
	public void Home()
	{

		Application.LoadLevel("Main Menu");
		Time.timeScale = 1.0f;
		
	}
		
	/// <summary>
	/// Below index 7 it moves to the next build index and calls the ads manager, so 6 goes to 7. At
	/// 7 or above it returns to index 1 with no ad call.
	/// </summary>
	public void Next()
	{
		if(Application.loadedLevel < 7)
		{
			Application.LoadLevel(Application.loadedLevel + 1);
			AdsManager.Instance.ShowUnityAdmobHeyzap();
			Time.timeScale = 1.0f;
		}

		else
		{
			Application.LoadLevel(1);
			Time.timeScale = 1.0f;
		}

	}

	/// <summary>
	/// Swaps between accelerometer and wheel steering. If both flags are false, nothing changes.
	/// </summary>
	public void Controls()
	{

		if(RCC_Settings.Instance.useAccelerometerForSteering)
		{
			RCC_Settings.Instance.useAccelerometerForSteering = false;
			RCC_Settings.Instance.useSteeringWheelForSteering = true;
		}

		else if(RCC_Settings.Instance.useSteeringWheelForSteering)
		{
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
			RCC_Settings.Instance.useAccelerometerForSteering = true;
		}	
		
	}

}
