/*
 * Destroys the game object this is attached to 20 seconds after it starts.
 */
using UnityEngine;



public class Destructer : MonoBehaviour {

	void Start () {
        Destroy(gameObject, 20);
	}
	

	void Update () {
		
	}
}
