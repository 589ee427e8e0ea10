/*
 * Ends the level on contact. Hitting a Player-tagged object shows the failed panel with zero
 * dollars, while entering a Complete-tagged trigger shows the complete panel with a timer-based
 * reward and saves progress. Both paths hide the HUD, show an ad and freeze time.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckCollision : MonoBehaviour {

	public GameObject failedPanel;
	public GameObject HUDPanel;
	public GameObject completePanel;
	public Text Dollar;
	GameGUI GG;



	// Use this for initialization
	void Start () {
		GG = FindObjectOfType<GameGUI> ();
	
	}
	
	// Update is called once per frame
	void Update () {

	
	}

	void OnCollisionEnter(Collision col){

		if (col.transform.tag == "Player") {

			failedPanel.SetActive(true);
			HUDPanel.SetActive(false);
			Dollar.text = 0.ToString();
			AdsManager.Instance.ShowUnityAdmobHeyzap();
			Time.timeScale = 0;


		
		}

	}
		

	void OnTriggerEnter(Collider col){
		
		if (col.transform.tag == "Complete") {
			// The reward is the GameGUI timer times 50, so 12.3 gives 615; GG must already be set
			// by Start.
			float moneyNum = GG.timer*50f;
			Dollar.text = moneyNum.ToString( "00" );
			completePanel.SetActive(true);
			HUDPanel.SetActive(false);


			if(Application.loadedLevel==2){
				
				PlayerPrefs.SetInt("UnlockedLevels",2);
			}
			
			
			
			if(Application.loadedLevel==3){
				
				PlayerPrefs.SetInt("UnlockedLevels",3);
			}
			
			if(Application.loadedLevel==4){
				
				PlayerPrefs.SetInt("UnlockedLevels",4);
			}
			
			
			if(Application.loadedLevel==5){
				
				PlayerPrefs.SetInt("UnlockedLevels",5);
			}
			
			if(Application.loadedLevel==6){
				
				PlayerPrefs.SetInt("UnlockedLevels",6);
			}

			AdsManager.Instance.ShowUnityAdmobHeyzap();
			Time.timeScale = 0;


		}
	}


}
