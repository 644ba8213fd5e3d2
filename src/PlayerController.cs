using UnityEngine;

public class PlayerController : MonoBehaviour {

    //Game Sound
    public AudioSource[] audio;

    public float PlayerSpeed = 4f;
    /// <summary>
    /// Awake sets this to true and nothing else changes it, so only the tilt branch in Update runs.
    /// </summary>
    private bool androidPlateform = true;

     Vector3 position;
    ScoreControle sc;
    void Awake()
    {
        
        androidPlateform = true;
    }
   
	void Start () {

        //detecting other object parameter
        sc = GameObject.FindGameObjectWithTag("Canvas").GetComponent<ScoreControle>();


    }
	

	void Update () {
        //check if it's android plateform or not
        if (androidPlateform)
        {
            position = transform.position;
            // Tilt steering: the device's x tilt times speed moves the player sideways each frame.
            position.x += Input.acceleration.x * Time.deltaTime * PlayerSpeed;
            // The fixed 0.03 is added every frame on top of tilt, so the player drifts upward when
            // the device is held flat.
            position.y += (Input.acceleration.y * Time.deltaTime * PlayerSpeed) + 0.03f;
            transform.position = position;
        }
        else if (!androidPlateform)
        {
             transform.position += new Vector3(Input.GetAxis("Horizontal") * Time.deltaTime * PlayerSpeed, Input.GetAxis("Vertical") * Time.deltaTime * PlayerSpeed, 0);
        }
        //updating the position value
        position = transform.position;
        //Clamping all the position value min and max
        position.x = Mathf.Clamp(position.x, -2.86f, 2.86f);
        // Keeps the player within x -2.86..2.86 and y -4.8..4.8, even after the collision respawn
        // sets the position.
        position.y = Mathf.Clamp(position.y, -4.8f, 4.8f);
        transform.position = position;  //Updating the transform to new position
		
	}

    /// <summary>
    /// A single contact can only match one tag, so at most one branch runs per collision.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col)
    {
        //detecting when player collide with either brick or enemy
        if (col.gameObject.tag == "Bricks" || col.gameObject.tag == "Enemy")
        {
            //playing dieing sound
            audio[1].Play();
            //update life when player die
            sc.UpdateLife();
            //setting the position of the player
            transform.position = new Vector3(-0.319f, -4.298f, 0);  

        }
        //if player got food
        if (col.gameObject.tag == "Food")
        {
            //playing eating sound
            audio[0].Play();
            //update the score
            sc.UpdateScore();   
            //destroying the food
            Destroy(col.gameObject);

        }
        //if player got extra life
        if(col.gameObject.tag == "bonus")
        {
            //playing sound
            audio[0].Play();

            //incrementing life by 1
            sc.Life++;
            //destroying the game object
            Destroy(col.gameObject);

        }
    }

    /// <summary>
    /// Enemies may use trigger colliders, so a trigger hit costs a life the same way as a solid
    /// collision.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col){
        //collision detection other machiew
       
        if(col.gameObject.tag == "Enemy")
        {
            //playing die sound
            audio[1].Play();
            //update the life
            sc.UpdateLife();
            //positioning the player
            transform.position = new Vector3(-0.319f, -4.298f, 0);
        } 
     }
}
