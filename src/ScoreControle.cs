using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class ScoreControle : MonoBehaviour {

    public Text ScoreText;
    public Text LifeText;
    public Button[] buttons;

    bool gameover;
    public int score;
    public int Life;

    //timer to generate heart
    float timer;
    //hou much time to wait
    public float delay;
    //conter make sure ads play not all time
    int counter;

    public GameObject heart;

    ScoreControle instance;

	// Use this for initialization
	void Start () {
        timer = delay;
        instance = this;
        // The round starts at 1, not 0, so the first food shows "Score: 2".
        score = 1;
        Life = 5;
        gameover = false;
        ScoreText.text = "Score: " + score;
        LifeText.text = "Life: " + Life;

    }
	
	// Update is called once per frame
	void Update () {
        timer -= Time.deltaTime;
        if(timer <= 0)
        {
            bonus();
            timer = delay;
        }
        ScoreText.text = "Score: " + score;
        LifeText.text = "Life: " + Life;

        //setting high score
       if(PlayerPrefs.GetInt("HighScore") < score)
       {
            //setting the player prefs
            PlayerPrefs.SetInt("HighScore", score);
       }

    }

    //Instantiating heart
    void bonus()
    {
        // Random.Range with min above max still returns a value between them, here y from -4.5 to
        // 4.7.
        Instantiate(heart, new Vector3(5, Random.Range(4.7f, -4.5f), 0), transform.rotation);
    }

    //updating score
    public void UpdateScore()
    {
        score++;
    }
    //updating life
    public void UpdateLife()
    {
        Life--;
        // Lives can be pushed below zero by repeated hits while paused, so the check is <= rather
        // than ==.
        if(Life <= 0 && !gameover)
        {
            //collapsing the game
            gameoverfunc();
        }
    }
    //collapse the game logic automate the buttons assigned to the gameover panel and calling the pause method
    public void gameoverfunc()
    {
        gameover = true;
        foreach(Button button in buttons)
        {
            button.gameObject.SetActive(true);
        }
        // The game is running when this is called, so Pause() toggles timeScale to 0 and freezes
        // play behind the buttons.
        Pause();
    }
    //function for replay button if no add play after 3time replay condition
    public void Play()
    {
        //timeScale = 1 means normal and 0 means pause
        Pause();
       
         //if no ad is due yet
       if(PlayerPrefs.GetInt("adCounter") <= 3)
        {
            //loading the level
            SceneManager.LoadScene("Level1");
            counter = PlayerPrefs.GetInt("adCounter");
            counter++;
            PlayerPrefs.SetInt("adCounter", counter);
        }
        else if (Advertisement.IsReady()){
            //loading ads
            ShowAds();
            SceneManager.LoadScene("Level1");
        }
        else
        {
            //incrementing if no ads
            PlayerPrefs.SetInt("adCounter", 2);
            SceneManager.LoadScene("Level1");
        }

    }
   
    //show ad method
    public void ShowAds()
    {
        // Resetting to 0 starts the next count of four free plays.
        PlayerPrefs.SetInt("adCounter", 0);
        Advertisement.Show();
    }

    //pause game method 
    public void Pause()
    {
        // Only exact 0 or 1 are toggled, so any other timeScale leaves this method with no effect.
        if(Time.timeScale == 1)
        {
            Time.timeScale = 0; 
        }
        else if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
    }
    //loading menu scene can be pass to the button event
    public void Menu()
    {
        SceneManager.LoadScene("Mainmenu");
    }
    //can be passed to the button event
    public void Exit()
    {
        Application.Quit();
    }
}
