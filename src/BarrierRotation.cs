using UnityEngine;

public class BarrierRotation : MonoBehaviour {

	public float speed;
	// Use this for initialization
	void Start () {
		if(Application.loadedLevel == 3){

			speed = 6;
		}
		
	}
	
	// Update is called once per frame
	void Update () {

		// Turns speed degrees about X per frame, so frame rate sets the spin rate.
		gameObject.transform.Rotate(new Vector3(speed,0,0));
		
	}

}
