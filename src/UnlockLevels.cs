using UnityEngine;
using UnityEngine.UI;

public class UnlockLevels : MonoBehaviour {

	public Button[] levelButtons;
	public GameObject[] locks;
				
	// Use this for initialization
	void Start () {

		// A fresh install starts with one level open.
		if(!PlayerPrefs.HasKey("UnlockedLevels"))
		{
			PlayerPrefs.SetInt("UnlockedLevels",1);
		}

		// UnlockedLevels is a count: 3 opens buttons and locks 0 to 2.
		for(int i =0; i < PlayerPrefs.GetInt("UnlockedLevels"); i++)
		{
			levelButtons[i].interactable = true; 
			locks[i].SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
}
