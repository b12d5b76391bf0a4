/*
 * Drives the scenes that Program lays out through its Load, Run, Click and Reach, then checks the
 * scene index, time scale, saved prefs and which objects are active. Host, Time and PlayerPrefs
 * are static, so each test first clears the prefs and resets the time scale. Race sets its prefs
 * after the load but before the first frame, so the race scripts see them when they start. Run
 * steps at 60 frames a second, so a threshold such as three seconds is checked with one short run
 * just before it and one just after.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads a scene as the example lays it out, then runs frames, clicks and contacts.
public class GameTests
{
    // Loads the race scene, saves the given prefs before its first frame and runs its first 0.1 s.
    static game_gui Race(params (string key, int value)[] prefs)
    {
        // DeleteAll clears only the prefs in memory, so values that an earlier test set can't
        // carry over; the file is written only when something saves.
        PlayerPrefs.DeleteAll();
        // Pause, win and fail leave timeScale at 0.001, and timeScale is static.
        Time.timeScale = 1;
        // Scene 3 is built at the end of this frame, and its scripts start in the first frame of
        // Run, after the prefs below are set.
        Program.Load(3);
        foreach (var (key, value) in prefs)
            PlayerPrefs.SetInt(key, value);
        // 0.1 s is 6 frames.
        Program.Run(0.1f);
        return Program.Find<game_gui>();
    }

    static void Reach(string tag) => Program.Reach(GameObject.FindGameObjectWithTag(tag));

    [Fact]
    public void Splash_loads_the_next_scene_after_three_seconds()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Program.Load(0);
        var slider = Program.Find<Slider>();
        // After 3.05 s, which is 183 frames, scene 0 is still loaded and the slider is part way
        // along.
        Program.Run(3.05f);
        Assert.Equal(0, Application.loadedLevel);
        Assert.InRange(slider.value, 0.2f, 0.8f);
        // At half speed the 12 frames of 0.2 s are only 0.1 s of scaled time, yet the load of
        // scene 1 still finishes, and the asserts expect timeScale back at 1.
        Time.timeScale = 0.5f;
        Program.Run(0.2f);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, slider.value);
        Assert.Null(Program.Find<SplashScreen>());
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Race_is_set_up_from_the_saved_level()
    {
        var gui = Race();
        // With no saved level, the race saves level 1.
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Assert.Equal(new[] { "Level 1" }, gui.Levels.Where(l => l.activeSelf).Select(l => l.name));
        Assert.False(AudioListener.pause);

        gui = Race(("level", 7), ("sound", 1));
        Assert.Equal(new[] { "Level 7" }, gui.Levels.Where(l => l.activeSelf).Select(l => l.name));
        // This is level 7's start point; Vector3 prints three decimals.
        Assert.Equal("(1102.59, 126.86, 842.17)", gui.PlayerCar.position.ToString());
        Assert.Equal(92.9779f, gui.PlayerCar.eulerAngles.y, 3);
        Assert.Equal(10, game_gui.targetcoin);
        Assert.False(gui.CityEnv.activeSelf);
        // A saved sound of 1 pauses audio.
        Assert.True(AudioListener.pause);
    }

    [Fact]
    public void Countdown_starts_the_opponents_on_go()
    {
        // Level 4 is Levels[3], which holds 4 opponents.
        var gui = Race(("level", 4));
        // Counting from the scene's first frame: 0.3 s shows 3, 1.3 s shows 2, 1.8 s shows 1, 2.3
        // s shows GO with the hud, 2.6 s hides gotext, and 3.6 s hides the countdown text with the
        // movers on.
        Program.Run(0.2f);
        Assert.Equal("3", gui.text2.text);
        Program.Run(1);
        Assert.Equal("2", gui.text2.text);
        Program.Run(0.5f);
        Assert.Equal("1", gui.text2.text);
        Assert.False(gui.hud.activeSelf);
        Program.Run(0.5f);
        Assert.Equal("GO", gui.text2.text);
        Assert.True(gui.hud.activeSelf);
        Program.Run(0.3f);
        Assert.False(gui.gotext.activeSelf);
        Program.Run(1);
        Assert.False(gui.text2.gameObject.activeSelf);
        var opponents = Host.Objects.Where(o => o.transform.parent == gui.Levels[3].transform).ToList();
        Assert.Equal(4, opponents.Count);
        Assert.All(opponents, o => Assert.True(o.GetComponent<hoMove>().enabled));
    }

    [Fact]
    public void Race_time_shows_minutes_and_seconds_and_holds_while_paused()
    {
        var gui = Race();
        // 75.2 s of race time shows as 1:15, that is, minutes and whole seconds.
        Program.Run(75.1f);
        Assert.Equal("1:15", gui.TimeText.text);
        // Escape takes effect in the next frame; at timeScale 0.001, five seconds add only 0.005
        // s, so the clock holds.
        Host.Release(KeyCode.Escape);
        Program.Run(5);
        Assert.Equal("1:15", gui.TimeText.text);
        Program.Click("onResume");
        Program.Run(5);
        Assert.Equal("1:20", gui.TimeText.text);
    }

    [Fact]
    public void Pause_and_resume_toggle_the_panel_and_apply_the_saved_sound()
    {
        var gui = Race();
        // The second pass swaps the buttons: each one toggles, so onResume opens a closed panel
        // and onPause closes it.
        foreach (var (pause, resume) in new[] { ("onPause", "onResume"), ("onResume", "onPause") })
        {
            Program.Click(pause);
            Assert.True(gui.PausePanel.activeSelf);
            Assert.Equal(0.001f, Time.timeScale);
            Program.Click(resume);
            Assert.False(gui.PausePanel.activeSelf);
            Assert.Equal(1, Time.timeScale);
            Assert.False(AudioListener.pause);
        }
        // With sound saved as 1, resuming pauses audio instead.
        PlayerPrefs.SetInt("sound", 1);
        Program.Click("onPause");
        Program.Click("onResume");
        Assert.True(AudioListener.pause);

        foreach (var paused in new[] { true, false })
        {
            // Each Escape release flips the pause in the next frame.
            Host.Release(KeyCode.Escape);
            Program.Run(0.02f);
            Assert.Equal(paused, gui.PausePanel.activeSelf);
            Assert.Equal(paused ? 0.001f : 1, Time.timeScale);
        }
    }

    [Fact]
    public void Player_at_the_end_point_wins_once()
    {
        var gui = Race();
        // Opponents that arrive 0.5 s after the player don't fail the race; the win dialog shows
        // between 0.9 s and 1.1 s after the player's contact, and time stops.
        Reach("Player");
        Program.Run(0.5f);
        Reach("Opponent1");
        Reach("Opponent2");
        Program.Run(0.4f);
        Assert.False(gui.WinDialogbox.activeSelf);
        Program.Run(0.2f);
        Assert.True(gui.WinDialogbox.activeSelf);
        Assert.Equal(0.001f, Time.timeScale);

        gui.WinDialogbox.SetActive(false);
        Time.timeScale = 1;
        // A second contact after the dialog is closed brings no dialog within 1.5 s.
        Reach("Player");
        Program.Run(1.5f);
        Assert.False(gui.WinDialogbox.activeSelf);
        Assert.False(gui.OverDialogbox.activeSelf);
    }

    [Fact]
    public void Opponent_at_the_end_point_fails_the_race()
    {
        // Opponent1 carries OpponentsScript and Opponent3 carries Opponent2, so both failing
        // scripts are covered.
        foreach (var tag in new[] { "Opponent1", "Opponent3" })
        {
            var gui = Race(("level", 3));
            // Three seconds carry the race past the countdown.
            Program.Run(3);
            Reach(tag);
            Program.Run(0.5f);
            Reach("Player");
            Program.Run(0.4f);
            Assert.False(gui.OverDialogbox.activeSelf);
            Program.Run(0.2f);
            Assert.True(gui.OverDialogbox.activeSelf);
            Assert.Equal(0.001f, Time.timeScale);
            // Quitbutton hides the fail dialog, and the player's contact after the opponent's
            // never brings a win.
            Program.Click("Quitbutton");
            Assert.False(gui.OverDialogbox.activeSelf);
            Time.timeScale = 1;
            Program.Run(1);
            Assert.False(gui.WinDialogbox.activeSelf);
        }
        // OnFail shows the fail dialog directly.
        Program.Click("OnFail");
        Assert.True(Program.Find<game_gui>().OverDialogbox.activeSelf);
    }

    [Fact]
    public void Winning_saves_progress()
    {
        // UnlockLevel 7 stays as it is because the next level, 2, is lower; nextbutton also
        // restores timeScale and reloads scene 3 with a new game_gui.
        var gui = Race(("UnlockLevel", 7));
        Time.timeScale = 0.001f;
        Program.Click("nextbutton");
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.Equal(7, PlayerPrefs.GetInt("UnlockLevel"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(3, Application.loadedLevel);
        Assert.NotSame(gui, Program.Find<game_gui>());

        // Level 10, the last, is not raised further.
        Race(("level", 10));
        Program.Click("nextbutton");
        Assert.Equal(10, PlayerPrefs.GetInt("level"));

        // From level 3 the menu button saves level 4, raises UnlockLevel to 4 and loads the menu,
        // scene 1.
        Race(("level", 3));
        Program.Click("menubutton_levelcomplete");
        Assert.Equal(4, PlayerPrefs.GetInt("level"));
        Assert.Equal(4, PlayerPrefs.GetInt("UnlockLevel"));
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void Leaving_buttons_load_their_scenes()
    {
        // Restart and No both reload the race at normal speed; menubutton goes to scene 1 and
        // Pausebutton to scene 2.
        foreach (var button in new[] { "Restartbutton", "Nobutton" })
        {
            var gui = Race();
            Time.timeScale = 0.001f;
            Program.Click(button);
            Assert.Equal(1, Time.timeScale);
            Assert.Equal(3, Application.loadedLevel);
            Assert.NotSame(gui, Program.Find<game_gui>());
        }
        Race();
        Program.Click("menubutton");
        Assert.Equal(1, Application.loadedLevel);
        Race();
        Program.Click("Pausebutton");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void Race_animation_starts_three_seconds_after_the_scene_loads()
    {
        // The stop animation is still off about 2.9 s into the scene and is playing about 3.1 s
        // in.
        Race();
        var animation = Program.Find<Animation>();
        Program.Run(2.8f);
        Assert.False(animation.isPlaying);
        Program.Run(0.2f);
        Assert.True(animation.isPlaying);
    }
}
