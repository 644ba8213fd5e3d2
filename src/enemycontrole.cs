/*
 * Every speed seconds, turns the object about z by a fixed step.
 */
using UnityEngine;


public class enemycontrole : MonoBehaviour {
	Quaternion rot;
	float z;
	public float speed=5;
	float timer;

	void Start () {
		timer=speed;
	}

	void Update () {
		timer-=Time.deltaTime;
		if(timer<=0)
		{
			// Adds 0 through 37, which is 703 degrees per step, or 343 degrees after a full turn.
			for(float i=0;i<38;i++)
			{
				z+=i;
			}
			rot=Quaternion.Euler(0,0,z);
			transform.rotation=rot;
			timer=speed;

		}
	}
}
