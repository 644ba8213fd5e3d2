using UnityEngine;

public class move_brick : MonoBehaviour {

    public float brickspeed;

	// Use this for initialization
	void Start () {
		
	}
	

	void Update () {

        //moving brick logic
        transform.Translate(new Vector3(-1,0,0) * Time.deltaTime * brickspeed);
		
	}
}
