using UnityEngine;

public class foodcontrole : MonoBehaviour {
    //speed of falling object
    public float foodspeed = 5;

	// Use this for initialization
	void Start () {
		
	}
	

	void Update () {

        //moving the food
        transform.Translate(new Vector3(-1, 0,0) * Time.deltaTime * foodspeed);
		
	}
}
