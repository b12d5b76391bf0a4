// The start: plays the engine's part for the splash and race scenes with the real scripts, runs
// their frames and reads typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    // How many opponents each level holds: as many as game_gui.Update looks up.
    static readonly int[] Opponents = { 2, 2, 3, 4, 3, 5, 4, 4, 6, 6 };

    /// <summary>
    /// Fills the build list before Main runs, so a scene's position in the list is its index: 0
    /// Splash, 1 MainMenu, 2 "Scene 2", 3 Race, as Load(3) and the scripts' own loads expect; a
    /// null layout leaves its scene empty.
    /// </summary>
    static Program()
    {
        Host.Scenes.Add(("Splash", Splash));
        Host.Scenes.Add(("MainMenu", null));
        Host.Scenes.Add(("Scene 2", null));
        Host.Scenes.Add(("Race", Race));
    }

    /// <summary>
    /// Starts in scene 0 and prints the state, then echoes each input line, carries it out and
    /// prints the state again; end of input ends the program.
    /// </summary>
    public static void Main()
    {
        Load(0);
        Show();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine("> " + line);
            // Empty entries are dropped, so "run  2" with extra spaces still gives two words, and
            // a blank line gives no words, which no command matches.
            if (Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
                Show();
            else
                Console.WriteLine("unknown command or name: " + line);
        }
    }

    /// <summary>
    /// Lays out scene 0 as one object that carries both the splash script and the slider it fills.
    /// </summary>
    static void Splash()
    {
        var splash = new GameObject("Splash");
        splash.AddComponent<SplashScreen>().loadingSlider = splash.AddComponent<Slider>();
    }

    /// <summary>
    /// Lays out scene 3 with each object that game_gui and the contact scripts are given or look up
    /// by tag. The dialogs, the pause panel and all ten levels start inactive; each level holds as
    /// many opponents as Opponents names, parented to it so that they hide with it.
    /// </summary>
    static void Race()
    {
        var gui = new GameObject("Game").AddComponent<game_gui>();
        gui.WinDialogbox = Make("WinDialogbox", false);
        gui.OverDialogbox = Make("OverDialogbox", false);
        gui.PausePanel = Make("PausePanel", false);
        gui.Forest_env = Make("Forest_env");
        gui.CityEnv = Make("CityEnv");
        gui.Controls = Make("Controls");
        gui.hud = Make("hud");
        gui.gotext = Make("gotext");
        gui.text2 = Make("text2").AddComponent<Text>();
        gui.TimeText = Make("TimeText").AddComponent<Text>();
        var car = Make("PlayerCar", tag: "Player");
        car.AddComponent<Player>().GameWin = gui.WinDialogbox;
        gui.PlayerCar = car.transform;
        gui.Levels = new GameObject[Opponents.Length];
        for (int level = 0; level < Opponents.Length; level++)
        {
            gui.Levels[level] = Make("Level " + (level + 1), false);
            for (int n = 1; n <= Opponents[level]; n++)
            {
                // Tags repeat from level to level, but FindGameObjectWithTag skips objects in
                // inactive levels, so "Opponent2" finds the one in the active level only.
                var opponent = Make("Opponent" + n, tag: "Opponent" + n);
                opponent.transform.parent = gui.Levels[level].transform;
                // Movers start off; the countdown test expects them to be on once GO shows.
                opponent.AddComponent<hoMove>().enabled = false;
                // The first opponent gets OpponentsScript and the rest get Opponent2, and both
                // fail the race through the same OverDialogbox.
                if (n == 1)
                    opponent.AddComponent<OpponentsScript>().failed = gui.OverDialogbox;
                else
                    opponent.AddComponent<Opponent2>().failed2 = gui.OverDialogbox;
            }
        }
        // Reach looks this object up by its tag and sends its Collider as the contact.
        Make("EndPoint", tag: "EndPoint").AddComponent<Collider>();
        var race = Make("stop");
        race.AddComponent<stop>().Race_Animation_03 = race.AddComponent<Animation>();
    }

    /// <summary>
    /// New objects are active and untagged unless told otherwise; an inactive object and its
    /// children get no Awake, Start or Update.
    /// </summary>
    static GameObject Make(string name, bool active = true, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Searches all objects, active or not, in creation order, and gives the first component of
    /// type T, or null when no object has one.
    /// </summary>
    public static T Find<T>() where T : class => Host.Objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

    /// <summary>
    /// The load is asked for inside a zero-length frame and carried out at that frame's end, so the
    /// new scene's scripts first Awake and Start in the following frame.
    /// </summary>
    public static void Load(int index) => Host.Frame(0, () => Application.LoadLevel(index));

    /// <summary>
    /// Steps at 60 frames a second and rounds to whole frames: 0.1 s is 6 frames and 3.05 s is 183;
    /// anything under 1/120 s runs none.
    /// </summary>
    public static void Run(float seconds)
    {
        for (int i = (int)Math.Round(seconds * 60); i > 0; i--)
            Host.Frame(1 / 60f);
    }

    // A click or a contact happens inside one frame, so that a scene load it asks for happens at
    // that frame's end.
    public static void Click(string method) => Host.Frame(0, () => typeof(game_gui).GetMethod(method).Invoke(Find<game_gui>(), null));

    /// <summary>
    /// Delivers OnTriggerEnter, with the EndPoint's collider, to each script on the car inside a
    /// zero-length frame; the end point must be active to be found.
    /// </summary>
    public static void Reach(GameObject car) =>
        Host.Frame(0, () => car.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("EndPoint").GetComponent<Collider>()));

    // Carries out one command; false when the command or a name in it is unknown.
    static bool Command(string[] words)
    {
        string arg = words.Length > 1 ? words[1] : "";
        // Matches on the word count and the first word together; an empty line gives (0, null),
        // which falls through to false.
        switch (words.Length, words.FirstOrDefault())
        {
            // Invariant culture makes "0.5" parse the same under any machine locale.
            case (2, "run") when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                Run(seconds);
                return true;
            // TryParse also accepts numbers such as "7"; IsDefined turns away those that name no
            // key.
            case (2, "key") when Enum.TryParse(arg, out KeyCode key) && Enum.IsDefined(key):
                Host.Release(key);
                return true;
            // Only public, parameterless instance methods declared by game_gui itself count, so
            // inherited ones such as Invoke can't be clicked, and only while a race is loaded.
            case (2, "click") when Find<game_gui>() != null && typeof(game_gui).GetMethod(arg, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes) != null:
                Click(arg);
                return true;
            // The tag must belong to an active object, for example "Player" or "Opponent1" of the
            // shown level.
            case (2, "reach") when Find<game_gui>() != null && GameObject.FindGameObjectWithTag(arg) is GameObject car:
                Reach(car);
                return true;
            // Checked here so that a wrong index is reported as unknown rather than only logged by
            // LoadLevel.
            case (2, "load") when int.TryParse(arg, out int index) && index >= 0 && index < Host.Scenes.Count:
                Load(index);
                return true;
            // Writes the pref file at once, so the value outlasts this run.
            case (3, "set") when int.TryParse(words[2], out int value):
                PlayerPrefs.SetInt(arg, value);
                PlayerPrefs.Save();
                return true;
        }
        return false;
    }

    // What a player would see, and what is saved.
    static void Show()
    {
        Console.WriteLine($"scene {Application.loadedLevel} {Host.Scenes[Application.loadedLevel].name}, timeScale {Time.timeScale}, audio paused {AudioListener.pause}");
        // Lists the objects active in the hierarchy, in creation order, with any Text's string and
        // any Slider's value.
        Console.WriteLine("active: " + string.Join(", ", Host.Objects.Where(o => o.activeInHierarchy).Select(o =>
            o.name + (o.GetComponent<Text>() is Text t ? $" \"{t.text}\"" : "") + (o.GetComponent<Slider>() is Slider s ? $" [{s.value}]" : ""))));
        if (Find<game_gui>() is game_gui gui)
        {
            // Only opponents carry hoMove, and each has its level as parent, so the parent's name
            // tells which level is moving.
            var moving = Host.Objects.Where(o => o.GetComponent<hoMove>() is hoMove m && m.enabled);
            Console.WriteLine("hoMove on: " + string.Join(", ", moving.Select(o => o.transform.parent.gameObject.name + "/" + o.name)));
            Console.WriteLine($"race animation playing {Find<Animation>().isPlaying}, car at {gui.PlayerCar.position} turned {gui.PlayerCar.eulerAngles}, targetcoin {game_gui.targetcoin}");
        }
        // Missing prefs read as 0.
        Console.WriteLine($"saved: level {PlayerPrefs.GetInt("level")}, UnlockLevel {PlayerPrefs.GetInt("UnlockLevel")}, sound {PlayerPrefs.GetInt("sound")}");
    }
}
