using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bricks : MonoBehaviour {

    public GameObject Bricks;

    float i;
    float j;

    
    float timer;

    public int totalBricks = 7;
    //time to instantiate new brick
    public float delay = 5.0f;


	void Start () {
         timer = delay;
    }
	

	void Update () {
        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            // Each wave lasts about totalBricks seconds, so with 7 bricks and a delay of 5 the
            // waves overlap.
            StartCoroutine(instantiate());
            timer = delay;
        }
    }
    //generate more than one brick at a time
    IEnumerator instantiate()
    {
        for (int k = 0; k < totalBricks; k++)
        {
            //random x and y value with a little of distance in between
            j = Random.Range(1, 3);
            // The range is given high-to-low but still yields y from -4.5 to 4.7.
            i = Random.Range(4.7f, -4.5f);
            Instantiate(Bricks, new Vector3(transform.position.x + j, i, transform.position.z), transform.rotation);
            //wait about 1 second then generate new brick
            yield return new WaitForSeconds(1);
        }
    }
}
