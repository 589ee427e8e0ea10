using UnityEngine;

public class CheckLevelToLoad : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Menu levels 1 to 5 map to scene indices 2 to 6; other values load nothing.
		if(MenuGUI.levelNum ==1){

			Application.LoadLevel(2);


		}

	
		else if(MenuGUI.levelNum ==2){
		
		Application.LoadLevel(3);	
		}

		else if(MenuGUI.levelNum ==3){
			
			Application.LoadLevel(4);	
		}

		else if(MenuGUI.levelNum ==4){
			
			Application.LoadLevel(5);	
		}

		else if(MenuGUI.levelNum ==5){
			
			Application.LoadLevel(6);	
		}



	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
