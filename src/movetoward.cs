using UnityEngine;

public class movetoward : MonoBehaviour {

    public GameObject target;
    public float dist;
	// Use this for initialization
	void Start () {
		
	}
	

	void Update () {
        //moving towards an object at a specifice speed
        transform.position = Vector2.MoveTowards(transform.position, target.transform.position, dist * Time.deltaTime);
		
	}
}
