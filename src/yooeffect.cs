/*
 * Makes its own object pulse by growing its scale toward max and shrinking toward min, then resets
 * it to unit scale on disable.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class yooeffect : MonoBehaviour
{

	public float max;
	public float min;
	public GameObject noaddbtn;
	public bool positive = true;
	// Use this for initialization
	void Start () {
		noaddbtn = this.gameObject;
	}

	// Update is called once per frame
	void Update () {


// Only the x scale decides the direction.
if(noaddbtn.transform.localScale.x >= max){
positive = false;
}
else if(noaddbtn.transform.localScale.x <= min) {positive = true;}

// The scale is multiplied each frame, so at 60 fps the factor is about 1.0083.
if(positive){noaddbtn.transform.localScale *= (1 + ((Time.deltaTime)/2));}
else{noaddbtn.transform.localScale *= (1 - ((Time.deltaTime)/2));}
	}
	void OnDisable(){
		noaddbtn.transform.localScale= new Vector3(1,1,1);
	}
}
