/*
 * Plays the scenes through the engine loop and checks game rules by their visible effects:
 * positions, texts, saved prefs and console lines. xUnit builds a new instance for each test, so
 * the constructor resets the shared statics (prefs file, time scale, tilt, advert readiness). It
 * also sends console output into a buffer that the tests search. Each test loads a scene with one
 * frame played, then plays further seconds and forces contacts by moving an object onto the
 * player.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using Xunit;

// One class, so the tests take the engine's static state one at a time.
public class GameTests {
    const float frame = Engine.frame;
    StringWriter output = new StringWriter();

    public GameTests()
    {
        // Removes prefs.txt from the working folder, so a high score or advert count saved by an
        // earlier test or run does not leak in.
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Input.acceleration = new Vector3();
        Advertisement.ready = true;
        Console.SetOut(output);
        Program.Register();
    }

    static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Play(frame);
    }

    static GameObject Find(string name) { return Engine.objects.First(o => o.name == name); }
    /// <summary>
    /// Single throws when there are none or several, so a bare call such as the last line of the
    /// heart test doubles as a check that exactly one exists.
    /// </summary>
    static GameObject Tagged(string tag) { return Engine.objects.Single(o => o.tag == tag); }
    static string Text(string name) { return Find(name).GetComponent<Text>().text; }
    static ScoreControle Score() { return Find("Canvas").GetComponent<ScoreControle>(); }

    static void GameOver()
    {
        // UpdateLife takes one life (5 gives "Life: 4" in the HUD test), so starting from 1 it
        // reaches 0 and ends the game.
        Score().Life = 1;
        Score().UpdateLife();
    }

    [Fact]
    public void MenuShowsHighScorePlaysAndExits()
    {
        PlayerPrefs.SetInt("HighScore", 7);
        Load("Mainmenu");
        Assert.Equal("High Score: 7", Text("HighScore"));
        // Press does not look at Application.quit, so Play still works after Exit here.
        Program.Press("Exit");
        Assert.True(Application.quit);
        Program.Press("Play");
        Assert.Equal("Level1", SceneManager.loaded);
    }

    [Fact]
    public void TiltMovesPlayerWithinClamp()
    {
        Load("Level1");
        Input.acceleration = new Vector3(1, -1, 0);
        Engine.Play(2);
        Assert.Equal(new Vector3(2.86f, -4.8f, 0), Find("Player").transform.position);
    }

    [Fact]
    public void BricksComeInWavesDriftAndGo()
    {
        Load("Level1");
        Find("Player").SetActive(false);
        Engine.Play(5.5f);
        var brick = Tagged("Bricks");
        float x = brick.transform.position.x;
        Engine.Play(1);
        Assert.Equal(2, Engine.objects.Count(o => o.tag == "Bricks"));
        Assert.Equal(x - 2, brick.transform.position.x, 2);
        Engine.Play(19);
        Assert.DoesNotContain(brick, Engine.objects);
    }

    [Fact]
    public void BrickOrEnemyTakesLifeAndRespawns()
    {
        Load("Level1");
        var player = Find("Player").transform;
        var enemy = Find("Enemy");
        Input.acceleration = new Vector3(1, 0, 0);
        Engine.Play(0.5f);
        enemy.transform.position = player.position;
        // After this one frame, life drops from 5 to 4 and the player is back at its starting
        // spot, even though tilt still pushes it right.
        Engine.Play(frame);
        Assert.Equal(4, Score().Life);
        Assert.Contains("sound: die", output.ToString());
        Assert.Equal(new Vector3(-0.319f, -4.298f, 0), player.position);
        Engine.Play(frame);
        Assert.True(player.position.x < 0);

        enemy.SetActive(false);
        Engine.Play(5);
        Tagged("Bricks").transform.position = player.position;
        Engine.Play(frame);
        Assert.Equal(3, Score().Life);
        Assert.Equal(-0.319f, player.position.x);
    }

    [Fact]
    public void FoodDriftsAndEatingScores()
    {
        Load("Level1");
        Find("Enemy").SetActive(false);
        Engine.Play(5.1f);
        var food = Tagged("Food");
        float x = food.transform.position.x;
        Engine.Play(0.5f);
        // 2.5 units in 0.5 s is a drift of 5 units per second.
        Assert.Equal(x - 2.5f, food.transform.position.x, 2);
        food.transform.position = Find("Player").transform.position;
        Engine.Play(frame);
        // Score starts at 1 (three UpdateScore calls give "Score: 4"), so one eaten food gives 2.
        Assert.Equal(2, Score().score);
        Assert.DoesNotContain(food, Engine.objects);
        Assert.Contains("sound: eat", output.ToString());
    }

    [Fact]
    public void HeartComesEachDelayAndAddsLife()
    {
        Load("Level1");
        Find("Enemy").SetActive(false);
        Find("Brick spawner").SetActive(false);
        Engine.Play(Score().delay + 0.1f);
        var heart = Tagged("bonus");
        heart.transform.position = Find("Player").transform.position;
        Engine.Play(frame);
        // Five lives plus one heart.
        Assert.Equal(6, Score().Life);
        Assert.DoesNotContain(heart, Engine.objects);
        Engine.Play(Score().delay);
        Tagged("bonus");
    }

    [Fact]
    public void EnemyTurnsAndClosesIn()
    {
        Load("Level1");
        Find("Player").SetActive(false);
        var enemy = Find("Enemy").transform;
        Engine.Play(4.9f);
        Assert.Equal(0, enemy.rotation.eulerAngles.z);
        // The enemy moves about 1 unit per second downward: after 4.9 s, y is near 4.5 - 4.9 =
        // -0.4, checked to one decimal.
        Assert.Equal(4.5f - 4.9f, enemy.position.y, 1);
        Engine.Play(0.2f);
        Assert.Equal(703, enemy.rotation.eulerAngles.z);
    }

    [Fact]
    public void HudFollowsAndHighScoreIsSaved()
    {
        PlayerPrefs.SetInt("HighScore", 3);
        Load("Level1");
        Assert.Equal(3, PlayerPrefs.GetInt("HighScore"));
        for (int i = 0; i < 3; i++) Score().UpdateScore();
        Score().UpdateLife();
        Engine.Play(frame);
        Assert.Equal("Score: 4", Text("ScoreText"));
        Assert.Equal("Life: 4", Text("LifeText"));
        // The saved high score of 3 is replaced once a score of 4 passes it.
        Assert.Equal(4, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void GameOverFreezesPauseReplayAndMenu()
    {
        Load("Level1");
        GameOver();
        Assert.All(Score().buttons, b => Assert.True(b.gameObject.activeSelf));
        var enemy = Find("Enemy").transform.position;
        Engine.Play(1);
        // timeScale is 0 after game over (the first Pause press sets it back to 1), so the enemy
        // does not move.
        Assert.Equal(enemy, Find("Enemy").transform.position);
        Program.Press("Pause");
        Assert.Equal(1, Time.timeScale);
        Program.Press("Pause");
        Assert.Equal(0, Time.timeScale);
        // Replay rebuilds Level1 with 5 lives.
        Program.Press("Replay");
        Assert.Equal(5, Score().Life);
        GameOver();
        Program.Press("Menu");
        Assert.Equal("Mainmenu", SceneManager.loaded);
    }

    // Each play loads Level1, the fifth shows an advert too; with none ready the count goes to 2.
    void CountsAdverts(string scene, Action play)
    {
        for (int i = 1; i <= 5; i++)
        {
            Load(scene);
            // Objects[0] is the first object the builder made; a different one proves the scene
            // was rebuilt, even when Level1 reloads itself.
            var first = Engine.objects[0];
            play();
            Assert.True(Engine.objects[0] != first && SceneManager.loaded == "Level1");
            // The counter runs 1, 2, 3, 4 and wraps to 0 on the fifth play.
            Assert.Equal(i % 5, PlayerPrefs.GetInt("adCounter"));
        }
        Assert.Contains("advert shown", output.ToString());
        PlayerPrefs.SetInt("adCounter", 4);
        Advertisement.ready = false;
        Load(scene);
        play();
        Assert.Equal("Level1", SceneManager.loaded);
        Assert.Equal(2, PlayerPrefs.GetInt("adCounter"));
    }

    [Fact]
    public void MenuPlayCountsAdverts() { CountsAdverts("Mainmenu", () => Program.Press("Play")); }

    [Fact]
    public void ReplayCountsAdverts()
    {
        CountsAdverts("Level1", () =>
        {
            GameOver();
            Program.Press("Replay");
        });
    }
}
