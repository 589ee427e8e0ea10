/*
 * When a Player-tagged collider enters this trigger, it swaps the HUD for the complete panel and
 * saves UnlockedLevels as the current level number plus one.
 */
using UnityEngine;

public class CompleteTrigger : MonoBehaviour {

	public GameObject HUDPanel;
	public GameObject CompletePanel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col){
		
		if (col.transform.tag == "Player") {

			HUDPanel.SetActive(false);
			CompletePanel.SetActive(true);

			// Only levels 1 to 4 write a value; any other number leaves the saved count unchanged.
			if(MenuGUI.levelNum ==1){

				PlayerPrefs.SetInt("UnlockedLevels",2);
				
				
			}
			
			
			else if(MenuGUI.levelNum ==2){
				
				PlayerPrefs.SetInt("UnlockedLevels",3);	
			}
			
			else if(MenuGUI.levelNum ==3){
				
				PlayerPrefs.SetInt("UnlockedLevels",4);
			}
			
			else if(MenuGUI.levelNum ==4){
				
				PlayerPrefs.SetInt("UnlockedLevels",5);	
			}



			
			
		}
		
		
	}

}
