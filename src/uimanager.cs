using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class uimanager : MonoBehaviour {
   public Text HighScore;
    //conter make sure ads play not all time
    int counter;
    // Use this for initialization

    private void Start()
    {

        HighScore.text= "High Score: " + PlayerPrefs.GetInt("HighScore");



    }
    //play game
    public void Play(){
        //timeScale = 1 means normal and 0 means pause
        Time.timeScale = 1;
        //if no ad is due yet
        if (PlayerPrefs.GetInt("adCounter") <= 3)
        {
            //loading the level
            SceneManager.LoadScene("Level1");
            counter = PlayerPrefs.GetInt("adCounter");
            // Four plays pass (counter 0 to 4) before an advert is shown.
            counter++;
            PlayerPrefs.SetInt("adCounter", counter);
        }
        else if (Advertisement.IsReady())
        {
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

    //close game
    public void Exit()
    {
        Application.Quit();
    }
}
