/*
 * Runs one race scene. Awake shows the forest scenery and moves the banner to the top, and Start
 * picks the level from the "level" pref, enables one entry of Levels, places the player car and
 * sets the coin target. Update counts down three seconds and shows GO. On every frame after that
 * it enables the hoMove movers of the tagged opponents, and it also drives the elapsed-time clock
 * and the Escape key. onPause and onResume share and flip the pause flag, so either one opens or
 * closes the panel, and the button handlers reload scenes, advance the saved level through
 * UnlockNextlevel and swap ad placements.
 */
using UnityEngine;
using UnityEngine.UI;

public class game_gui : MonoBehaviour
{
    /// <summary>
    /// True while the pause panel is open; while set, the clock display stops refreshing even
    /// though TotalTime keeps growing at the slowed rate.
    /// </summary>
    bool pause = false;
    bool gameWin = false;
    bool gameOver = false;

    bool LevelOverOnce = false, LevelCompleteOnce = false;


    [SerializeField]
    public GameObject WinDialogbox;
    public GameObject OverDialogbox;
    public GameObject PausePanel;
    public GameObject Forest_env;

    /// <summary>
    /// Start moves this to the level's spawn point and turns it with Rotate, which adds yaw to the
    /// current rotation instead of setting it, so the final heading also depends on how the car is
    /// placed in the scene.
    /// </summary>
    public Transform PlayerCar;
    /// <summary>
    /// Level n uses Levels[n - 1], so level 10 needs at least ten entries; Start turns every entry
    /// off before enabling the chosen one.
    /// </summary>
    public GameObject[] Levels;
    public Text TimeText;

    /// <summary>
    /// Cached clock parts, refreshed only while pause, gameOver and gameWin are all false;
    /// otherwise the text keeps showing the last values.
    /// </summary>
    float displaySeconds;
    float displayMinutes;
    bool quit;

    /// <summary>
    /// Static fields keep their values across scene reloads. Start resets coinAchive and
    /// levelcmoplete, and each level branch sets targetcoin. The first car to reach the EndPoint,
    /// the player's or an opponent's, sets levelcmoplete, so the race is settled only once.
    /// </summary>
    public static int coinAchive = 0;
    public static int targetcoin = 10;
    public static bool levelcmoplete = false;
    public GameObject Controls;
    public GameObject hud;

    //Opponent Game Win/Fail
    public GameObject opp1, opp2, opp3, opp4, opp5, opp6;

    public GameObject gotext;


    public GameObject CityEnv;

    public Text text2;
    /// <summary>
    /// Elapsed race seconds, counted up. Start sets this to 0 for levels 1 to 10; any other level
    /// value keeps 600, which the clock shows as 10:00 (600 / 60 = 10 minutes, 600 % 60 = 0
    /// seconds).
    /// </summary>
    float TotalTime = 600f;
    /// <summary>
    /// Seconds left in the start countdown. "F0" rounds, so 2.6 shows "3" and 1.4 shows "1".
    /// </summary>
    float countdown = 3f;
    string[] levelname = { "Level 1", "Level 2", "Level 3", "Level 4", "Level 5", "Level 6", "Level 7", "Level 8", "Level 9", "Level 10", "Level 11" };

    void Awake()
    {

        print("Awake function");

        // The value is written and then read straight back, so the forest branch below runs on
        // every Awake and any saved env setting is overwritten each time.
        PlayerPrefs.SetInt("env", 1);
        PlayerPrefs.Save();

        if (PlayerPrefs.GetInt("env") == 1){
		Forest_env.SetActive(true);
	}

	// The same hide-then-show-at-top pair runs again when the pause panel closes.
	AdsManager.Instance.HideBanner ();
	AdsManager.Instance.ShowBannerAtTop ();
       


    }


	// Use this for initialization
    void Start()
    {
        // Sound pref 1 mutes; 0, a missing key or any other value leaves audio playing because of
        // the default set first.
        AudioListener.pause = false;
        

        if (PlayerPrefs.GetInt("sound") == 0)
        {
            AudioListener.pause = false;
        }
        else if (PlayerPrefs.GetInt("sound") == 1)
        {
            AudioListener.pause = true;
        }
        // The HUD stays hidden until the countdown reaches GO.
        hud.SetActive(false);

         print ("Start");
        levelcmoplete = false;
        coinAchive = 0;
        // Every level starts inactive so only the chosen level's objects are present;
        // FindGameObjectWithTag in Update searches only active objects, so opponents of other
        // levels are never picked up.
        for (int a = 0; a < Levels.Length; a++)
        {
            Levels[a].SetActive(false);
        }


        // A missing or zero "level" pref counts as first play: it is saved as 1, and because the
        // next check is a separate if rather than an else-if, the level 1 branch then runs in the
        // same call.
        if (PlayerPrefs.GetInt("level") == 0)
        {
            Time.timeScale = 1;

            Levels[0].SetActive(true);
            PlayerPrefs.SetInt("level", 1);
            PlayerPrefs.Save();
            CityEnv.SetActive(true);
        }


        // Each branch sets the coin target, spawns and turns the car, and enables Levels[level -
        // 1]. The city scenery is on for levels 1 to 5 and off for 6 to 10. Values above 10 enable
        // no level and keep TotalTime at 600.
        if (PlayerPrefs.GetInt("level") == 1)
        {
            TotalTime = 0f;
            targetcoin = 5;
            PlayerCar.position = new Vector3(1130.02f, 225.55f, 1103.65f);
            PlayerCar.Rotate(0, 93.8895f, 0);
            Levels[0].SetActive(true);
            CityEnv.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("level") == 2)
        {
            TotalTime = 0f;
            targetcoin = 3;
            PlayerCar.position = new Vector3(1490.61f, 230.879f, 831.38f);
            // Rotate adds to the current yaw, so 453.889 turns the car the same as 93.889, one
            // full 360 turn more.
            PlayerCar.Rotate(0, 453.889f, 0);
            Levels[1].SetActive(true);
            CityEnv.SetActive(true);

        }

        else if (PlayerPrefs.GetInt("level") == 3)
        {
            TotalTime = 0f;
            targetcoin = 3;
            PlayerCar.position = new Vector3(1490.08f, 230.879f, 831.42f);
            PlayerCar.Rotate(0, -84.044f, 0);
            Levels[2].SetActive(true);
            CityEnv.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("level") == 4)
        {
            TotalTime = 0f;
            targetcoin = 8;
            PlayerCar.position = new Vector3(1622.39f, 227.96f, 1105.39f);
            PlayerCar.Rotate(0, 93.8895f, 0);
            Levels[3].SetActive(true);
            CityEnv.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("level") == 5)
        {
            TotalTime = 0f;
            targetcoin = 11;
            PlayerCar.position = new Vector3(2254.82f, 235.14f, 1106.55f);
            PlayerCar.Rotate(0, 104.866f, 0);
            Levels[4].SetActive(true);
            CityEnv.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("level") == 6)
        {
            TotalTime = 0f;
            targetcoin = 9;
            PlayerCar.position = new Vector3(2117.52f, 179.729f, 1278.65f);
            PlayerCar.Rotate(0, 55.9462f, 0);
            Levels[5].SetActive(true);
            CityEnv.SetActive(false);

        }
        else if (PlayerPrefs.GetInt("level") == 7)
        {
            TotalTime = 0f;
            targetcoin = 10;
            PlayerCar.position = new Vector3(1102.59f, 126.86f, 842.17f);
            PlayerCar.Rotate(0, 92.9779f, 0);
            Levels[6].SetActive(true);
            CityEnv.SetActive(false);

        }
        else if (PlayerPrefs.GetInt("level") == 8)
        {
            TotalTime = 0f;
            targetcoin = 11;
            PlayerCar.position = new Vector3(697.8f, 113.16f, 832.3f);
            PlayerCar.Rotate(0, 90, 0);
            Levels[7].SetActive(true);
            CityEnv.SetActive(false);

        }
        else if (PlayerPrefs.GetInt("level") == 9)
        {
            TotalTime = 0f;
            targetcoin = 7;
            PlayerCar.position = new Vector3(2805.05f, 155.49f, 1572.39f);
            PlayerCar.Rotate(0, 133.077f, 0);
            Levels[8].SetActive(true);
            CityEnv.SetActive(false);

        }
        else if (PlayerPrefs.GetInt("level") == 10)
        {
            TotalTime = 0f;
            targetcoin = 15;
            PlayerCar.position = new Vector3(3718.98f, 138.943f, 1838.81f);
            PlayerCar.Rotate(0, 86.4549f, 0);
            Levels[9].SetActive(true);
            CityEnv.SetActive(false);

        }
    }

	// Update is called once per frame
    void Update()
    {
        // The countdown uses scaled deltaTime, so it runs only as fast as Time.timeScale allows.
        // Both countdown branches keep subtracting, so the value ends below 0, after which neither
        // branch matches again and the level branches below run on every frame.
        if (countdown >= 1)
        {
            countdown -= Time.deltaTime;
            text2.text = countdown.ToString("F0");
        }
        else if (countdown >= 0 && countdown < 1)
        {
            // This window lasts about one scaled second. Each frame in it queues another wait call
            // 0.2 seconds later and sets normal speed; text2 itself is hidden by the level branch
            // on the first frame after the window.
            countdown -= Time.deltaTime;
            text2.text = "GO";
            Invoke("wait", 0.2f);

            hud.SetActive(true);
            Time.timeScale = 1;
        }
        else if (PlayerPrefs.GetInt("level") == 1)
        {
            // This runs once countdown drops below 0. It runs again on every frame to look up
            // opponents by tag and start their hoMove. The active level must hold each tag it asks
            // for. A missing tag gives null here and an exception on GetComponent. Opponent counts
            // are: 2 on levels 1 and 2, 3 on levels 3 and 5, 4 on levels 4, 7 and 8, 5 on level 6,
            // and 6 on levels 9 and 10.
            hud.SetActive(true);

            text2.gameObject.SetActive(false);

            opp1 = GameObject.FindGameObjectWithTag("Opponent1");
            opp2 = GameObject.FindGameObjectWithTag("Opponent2");

            print(opp1.name);
            opp1.GetComponent<hoMove>().enabled = true;
            opp2.GetComponent<hoMove>().enabled = true;

        }
        else if (PlayerPrefs.GetInt("level") == 2)
        {
            hud.SetActive(true);

            text2.gameObject.SetActive(false);

            opp1 = GameObject.FindGameObjectWithTag("Opponent1");
            opp2 = GameObject.FindGameObjectWithTag("Opponent2");

            print(opp1.name);
            opp1.GetComponent<hoMove>().enabled = true;
            opp2.GetComponent<hoMove>().enabled = true;

        }
        else if (PlayerPrefs.GetInt("level") == 3)
        {
            hud.SetActive(true);

            text2.gameObject.SetActive(false);

            opp1 = GameObject.FindGameObjectWithTag("Opponent1");
            opp2 = GameObject.FindGameObjectWithTag("Opponent2");
            opp3 = GameObject.FindGameObjectWithTag("Opponent3");

            opp1.GetComponent<hoMove>().enabled = true;
            opp2.GetComponent<hoMove>().enabled = true;
            opp3.GetComponent<hoMove>().enabled = true;

        }
        else if (PlayerPrefs.GetInt("level") == 4)
        {
            hud.SetActive(true);

            text2.gameObject.SetActive(false);

            opp1 = GameObject.FindGameObjectWithTag("Opponent1");
            opp2 = GameObject.FindGameObjectWithTag("Opponent2");
            opp3 = GameObject.FindGameObjectWithTag("Opponent3");
            opp4 = GameObject.FindGameObjectWithTag("Opponent4");

            opp1.GetComponent<hoMove>().enabled = true;
            opp2.GetComponent<hoMove>().enabled = true;
            opp3.GetComponent<hoMove>().enabled = true;
            opp4.GetComponent<hoMove>().enabled = true;


        }
        else if (PlayerPrefs.GetInt("level") == 5)
        {
            hud.SetActive(true);

            text2.gameObject.SetActive(false);

            opp1 = GameObject.FindGameObjectWithTag("Opponent1");
            opp2 = GameObject.FindGameObjectWithTag("Opponent2");
            opp3 = GameObject.FindGameObjectWithTag("Opponent3");

            opp1.GetComponent<hoMove>().enabled = true;
            opp2.GetComponent<hoMove>().enabled = true;
            opp3.GetComponent<hoMove>().enabled = true;
        }
        else if (PlayerPrefs.GetInt("level") == 6)
        {
            hud.SetActive(true);

            text2.gameObject.SetActive(false);

            opp1 = GameObject.FindGameObjectWithTag("Opponent1");
            opp2 = GameObject.FindGameObjectWithTag("Opponent2");
            opp3 = GameObject.FindGameObjectWithTag("Opponent3");
            opp4 = GameObject.FindGameObjectWithTag("Opponent4");
            opp5 = GameObject.FindGameObjectWithTag("Opponent5");

            opp1.GetComponent<hoMove>().enabled = true;
            opp2.GetComponent<hoMove>().enabled = true;
            opp3.GetComponent<hoMove>().enabled = true;
            opp4.GetComponent<hoMove>().enabled = true;
            opp5.GetComponent<hoMove>().enabled = true;
        }
        else if (PlayerPrefs.GetInt("level") == 7)
        {
            hud.SetActive(true);

            text2.gameObject.SetActive(false);

            opp1 = GameObject.FindGameObjectWithTag("Opponent1");
            opp2 = GameObject.FindGameObjectWithTag("Opponent2");
            opp3 = GameObject.FindGameObjectWithTag("Opponent3");
            opp4 = GameObject.FindGameObjectWithTag("Opponent4");

            opp1.GetComponent<hoMove>().enabled = true;
            opp2.GetComponent<hoMove>().enabled = true;
            opp3.GetComponent<hoMove>().enabled = true;
            opp4.GetComponent<hoMove>().enabled = true;

        }
        else if (PlayerPrefs.GetInt("level") == 8)
        {
            hud.SetActive(true);

            text2.gameObject.SetActive(false);

            opp1 = GameObject.FindGameObjectWithTag("Opponent1");
            opp2 = GameObject.FindGameObjectWithTag("Opponent2");
            opp3 = GameObject.FindGameObjectWithTag("Opponent3");
            opp4 = GameObject.FindGameObjectWithTag("Opponent4");

            opp1.GetComponent<hoMove>().enabled = true;
            opp2.GetComponent<hoMove>().enabled = true;
            opp3.GetComponent<hoMove>().enabled = true;
            opp4.GetComponent<hoMove>().enabled = true;

        }
        else if (PlayerPrefs.GetInt("level") == 9)
        {
            hud.SetActive(true);

            text2.gameObject.SetActive(false);

            opp1 = GameObject.FindGameObjectWithTag("Opponent1");
            opp2 = GameObject.FindGameObjectWithTag("Opponent2");
            opp3 = GameObject.FindGameObjectWithTag("Opponent3");
            opp4 = GameObject.FindGameObjectWithTag("Opponent4");
            opp5 = GameObject.FindGameObjectWithTag("Opponent5");
            opp6 = GameObject.FindGameObjectWithTag("Opponent6");

            opp1.GetComponent<hoMove>().enabled = true;
            opp2.GetComponent<hoMove>().enabled = true;
            opp3.GetComponent<hoMove>().enabled = true;
            opp4.GetComponent<hoMove>().enabled = true;
            opp5.GetComponent<hoMove>().enabled = true;
            opp6.GetComponent<hoMove>().enabled = true;

        }
        else if (PlayerPrefs.GetInt("level") == 10)
        {
            hud.SetActive(true);

            text2.gameObject.SetActive(false);

            opp1 = GameObject.FindGameObjectWithTag("Opponent1");
            opp2 = GameObject.FindGameObjectWithTag("Opponent2");
            opp3 = GameObject.FindGameObjectWithTag("Opponent3");
            opp4 = GameObject.FindGameObjectWithTag("Opponent4");
            opp5 = GameObject.FindGameObjectWithTag("Opponent5");
            opp6 = GameObject.FindGameObjectWithTag("Opponent6");

            opp1.GetComponent<hoMove>().enabled = true;
            opp2.GetComponent<hoMove>().enabled = true;
            opp3.GetComponent<hoMove>().enabled = true;
            opp4.GetComponent<hoMove>().enabled = true;
            opp5.GetComponent<hoMove>().enabled = true;
            opp6.GetComponent<hoMove>().enabled = true;

        }

        // The clock shows whole minutes, then seconds padded to two digits: TotalTime 125.4 gives
        // minutes 2 and seconds 5.4, shown as 2:05. The text is rewritten every frame, including
        // during the countdown.
        TimeText.text = displayMinutes.ToString() + ":" + displaySeconds.ToString("00");
        if (!gameWin)
        {
            // TotalTime grows with scaled time from the first frame, so the countdown seconds are
            // included. At the pause scale of 0.001 it gains only about a millisecond per real
            // second.
            TotalTime += Time.deltaTime;
        }
        if (TotalTime >= 0f && !pause && !gameOver && !gameWin)
        {
            displaySeconds = (TotalTime % 60);
            displayMinutes = ((int)(TotalTime / 60));
        }


        // Escape opens or closes the pause panel, as the pause button does. Time goes back to
        // normal speed only when the panel closes.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            quit = true;
            onPause();
            if (!pause) Time.timeScale = 1;

        }
    }



    /// <summary>
    /// delay slows the game to 0.0001 of normal speed without showing any panel; display puts it
    /// back to normal speed.
    /// </summary>
    public void delay()
    {
        Time.timeScale = 0.0001f;
    }
    public void display()
    {
        Time.timeScale = 1f;
    }




    /// <summary>
    /// Each call flips pause, so the same button opens and closes the panel. Opening slows time to
    /// 0.001 rather than 0, so scaled timers and Invoke calls still advance, with one scaled second
    /// taking about 1000 real seconds. Unlike onResume, opening here leaves the audio state alone.
    /// </summary>
    public void onPause()
    {
        pause = !pause;

        if (!pause)
        {
            PausePanel.SetActive(false);
            Controls.SetActive(true);
            hud.SetActive(true);
            Time.timeScale = 1;
            // Resuming applies the saved sound setting: 1 mutes, anything else plays.
            AudioListener.pause = PlayerPrefs.GetInt("sound") == 1;

            AdsManager.Instance.HideBanner();
            AdsManager.Instance.ShowBannerAtTop();

        }
        else if (pause)
        {
            Time.timeScale = 0.001f;
            PausePanel.SetActive(true);

            AdsManager.Instance.ShowCustomBannerAtRight ();
            AdsManager.Instance.ShowHeyzappUnity ();

        }
    }

    /// <summary>
    /// Shares the pause flag with onPause, so the two can be mixed; the only difference is that
    /// opening through this method also mutes audio.
    /// </summary>
    public void onResume()
    {
        pause = !pause;

        if (!pause)
        {
            PausePanel.SetActive(false);
            hud.SetActive(true);
            Controls.SetActive(true);
            Time.timeScale = 1;
            AudioListener.pause = PlayerPrefs.GetInt("sound") == 1;

            AdsManager.Instance.HideBanner();
            AdsManager.Instance.ShowBannerAtTop();

        }
        else if (pause)
        {
            AudioListener.pause = true;
            Time.timeScale = 0.001f;
            PausePanel.SetActive(true);

             AdsManager.Instance.ShowCustomBannerAtRight ();
            AdsManager.Instance.ShowHeyzappUnity ();

        }
    }



    /// <summary>
    /// Loads the scene at build index 2; nothing is saved first and Time.timeScale stays as it is.
    /// </summary>
    public void Pausebutton()
    {
        Application.LoadLevel(2);

    }


    /// <summary>
    /// Queued from the GO frames of the countdown, so it can run several times, each time hiding
    /// gotext and restoring normal speed.
    /// </summary>
    public void wait()
    {
        gotext.SetActive(false);
        Time.timeScale = 1;
    }


    /// <summary>
    /// Time.timeScale is global and survives the load, so the menu opens at whatever speed was last
    /// set, such as 0.001 from a pause or a dialog.
    /// </summary>
    public void menubutton()
    {

        Application.LoadLevel("MainMenu");



    }
    /// <summary>
    /// The saved level has to advance before the load, so a Start that reads the "level" pref after
    /// the load, as this class's does, picks the next race.
    /// </summary>
    public void nextbutton()
    {
        UnlockNextlevel();
        Time.timeScale = 1;
        Application.LoadLevel(3);

    }
    /// <summary>
    /// UnlockNextlevel also shows the win dialog before the menu loads. Each call advances the
    /// saved level by one, so a win that reached both this and nextbutton would skip a level.
    /// </summary>
    public void menubutton_levelcomplete()
    {
        UnlockNextlevel();
        Application.LoadLevel("MainMenu");

    }

    /// <summary>
    /// Reloads build index 3 without touching the "level" pref, so the same race runs again. The
    /// statements after the load call still run, so audio ends up paused whatever the sound pref
    /// says, until a Start such as this class's applies the pref again.
    /// </summary>
    public void Restartbutton()
    {
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            AudioListener.pause = false;
        }
        else if (PlayerPrefs.GetInt("sound") == 1)
        {
            AudioListener.pause = true;
        }

        Application.LoadLevel(3);

        AudioListener.pause = true;

    }

    /// <summary>
    /// Shows the loss dialog and ads but leaves Time.timeScale unchanged.
    /// </summary>
    public void OnFail()
    {
        OverDialogbox.SetActive(true);

		AdsManager.Instance.ShowCustomBannerAtRight ();
		AdsManager.Instance.ShowUnityAddAndHeyzapp ();

        print("ONfail Function");
    }

    /// <summary>
    /// For a level n from 1 to 9 this saves n + 1 as "level" and raises "UnlockLevel" to n + 1 only
    /// when it is lower, so unlocks never go back: level 3 with UnlockLevel 7 becomes level 4 with
    /// UnlockLevel still 7. Level 10 stays 10. The else-if chain runs one branch per call even
    /// though each branch rewrites "level". Any other value changes no prefs. Level 1 is the one
    /// branch that does not reset Time.timeScale.
    /// </summary>
    public void UnlockNextlevel()
    {

        if (PlayerPrefs.GetInt("level") == 1)
        {
            AudioListener.pause = false;
            PlayerPrefs.SetInt("level", 2);
            PlayerPrefs.Save();
            if (PlayerPrefs.GetInt("UnlockLevel") < 2)
            {
                PlayerPrefs.SetInt("UnlockLevel", 2);
                PlayerPrefs.Save();
            }

        }
        else if (PlayerPrefs.GetInt("level") == 2)
        {
            Time.timeScale = 1;
            AudioListener.pause = false;

            PlayerPrefs.SetInt("level", 3);
            PlayerPrefs.Save();
            if (PlayerPrefs.GetInt("UnlockLevel") < 3)
            {
                PlayerPrefs.SetInt("UnlockLevel", 3);
                PlayerPrefs.Save();
            }




        }
        else if (PlayerPrefs.GetInt("level") == 3)
        {
            Time.timeScale = 1;
            AudioListener.pause = false;

            PlayerPrefs.SetInt("level", 4);
            PlayerPrefs.Save();

            if (PlayerPrefs.GetInt("UnlockLevel") < 4)
            {
                PlayerPrefs.SetInt("UnlockLevel", 4);
                PlayerPrefs.Save();
            }


        }
        else if (PlayerPrefs.GetInt("level") == 4)
        {
            Time.timeScale = 1;
            AudioListener.pause = false;

            PlayerPrefs.SetInt("level", 5);
            PlayerPrefs.Save();
            if (PlayerPrefs.GetInt("UnlockLevel") < 5)
            {
                PlayerPrefs.SetInt("UnlockLevel", 5);
                PlayerPrefs.Save();
            }


        }
        else if (PlayerPrefs.GetInt("level") == 5)
        {
            Time.timeScale = 1;
            AudioListener.pause = false;

            PlayerPrefs.SetInt("level", 6);
            PlayerPrefs.Save();
            if (PlayerPrefs.GetInt("UnlockLevel") < 6)
            {
                PlayerPrefs.SetInt("UnlockLevel", 6);
                PlayerPrefs.Save();
            }


        }

        else if (PlayerPrefs.GetInt("level") == 6)
        {
            Time.timeScale = 1;
            AudioListener.pause = false;

            PlayerPrefs.SetInt("level", 7);
            PlayerPrefs.Save();

            if (PlayerPrefs.GetInt("UnlockLevel") < 7)
            {
                PlayerPrefs.SetInt("UnlockLevel", 7);
                PlayerPrefs.Save();
            }


        }

        else if (PlayerPrefs.GetInt("level") == 7)
        {
            Time.timeScale = 1;
            AudioListener.pause = false;

            PlayerPrefs.SetInt("level", 8);
            PlayerPrefs.Save();

            if (PlayerPrefs.GetInt("UnlockLevel") < 8)
            {
                PlayerPrefs.SetInt("UnlockLevel", 8);
                PlayerPrefs.Save();
            }


        }
        else if (PlayerPrefs.GetInt("level") == 8)
        {
            Time.timeScale = 1;
            AudioListener.pause = false;

            PlayerPrefs.SetInt("level", 9);
            PlayerPrefs.Save();

            if (PlayerPrefs.GetInt("UnlockLevel") < 9)
            {
                PlayerPrefs.SetInt("UnlockLevel", 9);
                PlayerPrefs.Save();
            }


        }
        else if (PlayerPrefs.GetInt("level") == 9)
        {
            Time.timeScale = 1;
            AudioListener.pause = false;

            PlayerPrefs.SetInt("level", 10);
            PlayerPrefs.Save();

            if (PlayerPrefs.GetInt("UnlockLevel") < 10)
            {
                PlayerPrefs.SetInt("UnlockLevel", 10);
                PlayerPrefs.Save();
            }


        }

        else if (PlayerPrefs.GetInt("level") == 10)
        {
            Time.timeScale = 1;
            AudioListener.pause = false;

            PlayerPrefs.SetInt("level", 10);
            PlayerPrefs.Save();

            if (PlayerPrefs.GetInt("UnlockLevel") < 1)
            {
                PlayerPrefs.SetInt("UnlockLevel", 1);
                PlayerPrefs.Save();
            }


        }

        // The win dialog is shown after every call, whichever branch ran, including when none did.
        WinDialogbox.SetActive(true);





    }

    /// <summary>
    /// Works the same as restarting; the timeScale set here is set again inside Restartbutton.
    /// </summary>
    public void Nobutton()
    {
        Time.timeScale = 1;

        Restartbutton();
    }

    /// <summary>
    /// Hides only the loss dialog; time speed, audio and ads stay as they were.
    /// </summary>
    public void Quitbutton()
    {
        OverDialogbox.SetActive(false);
    }
}
