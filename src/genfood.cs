using UnityEngine;

//generating food
public class genfood : MonoBehaviour {
    public GameObject food1;
    //speed of falling object
    public float foodspeed = 5;
    float i;
    float j;



    // Use this for initialization
    void Start () {

       // foodspeed serves here as both the first delay and the repeat interval in seconds, so 5
       // means a food every 5 seconds.
       InvokeRepeating("foodgen", foodspeed, foodspeed);

    }
	

	void Update () {
		
	}

    //generating function can be passed to other shooothing game
    void foodgen() {
        // The int overload excludes the upper bound, so the x offset is 1 or 2.
        j = Random.Range(1, 3);
        i = Random.Range(5f, -4.5f);
        Instantiate(food1, new Vector3(transform.position.x + j, i, transform.position.z), transform.rotation);
    }
}
