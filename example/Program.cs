// Plays the game's scenes as the engine would: builds each scene as its scene file would, runs
// frames on the engine's stand-in, clicks and presses keys as a player would, moves the cars and
// calls the triggers as the engine's physics would, and prints what the screen drew and what changed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Extra named readings that State adds to each snapshot. Their lambdas hold objects of the current
// scene, so Load clears them and the race section refills them after loading.
var watch = new Dictionary<string, Func<string>>();
var before = new Dictionary<string, string>();

Host.Reset();
Load("MainMenu");
Step("The main menu");
// Clicks are screen points in the 1280 by 800 screen. GUI.Button scales and moves its rect by
// GUI.matrix before testing the point, and Host resets that matrix to identity before each
// script's OnGUI.
Step("More games", 900, 490);
Step("Rate", 630, 700);
Step("Sound off", 800, 700);
Step("Sound on", 800, 700);
Step("Help", 450, 700);
Step("Back", 200, 720);
Step("Escape: the exit dialog", key: KeyCode.Escape);
Step("No", 500, 420);
Step("Play: track selection", 900, 400);
Step("Forward to track 2", 1180, 380);
Step("Next: nothing, track 2 is locked", 1100, 750);
Step("Back to track 1", 50, 380);
Step("Next", 1100, 750);
Step("Right", 980, 270);
Step("Right", 980, 270);
Step("Left", 370, 270);
Step("Next", 1100, 750);

Console.WriteLine("\n(the loading background's scene loads the race)");
// Index 2 is Race in Scenes.Levels. PlayerPrefs survive the load, so Race builds the layout for
// the CarSelection stored by the last Next.
Load(2);
var law = GameObject.Find("GUI").GetComponent<CircuitLaw>();
var car = PlayerPrefs.GetInt("CarSelection");
var user = GameObject.Find("UserG" + car);
// The rivals in slot order, without the player's slot. With CarSelection 3 they are
// Cond3RivalCarGL1, GL2 and GL4, and rivals[0] is the one Race gives CarAI and the NavMeshAgent.
var rivals = Enumerable.Range(1, 4).Where(k => k != car).Select(k => GameObject.Find("Cond" + car + "RivalCarGL" + k)).ToArray();
var checkPoint = GameObject.Find("CheckPoint").GetComponent<trig_Tame_Attack>();
watch["checkpoint material"] = () => checkPoint.mat.mainTexture?.name;
// Pairs each pos_y with its texture and drops slot car - 1, the AI slot of the car the player
// drives; pos_y5 is the player's own row. It then lists texture names by pos_y, smallest first.
// For car 3 it keeps pos_y1, pos_y2, pos_y4 and pos_y5.
watch["standings"] = () => string.Join(", ", new[] { (law.pos_y1, law.AI1_Texture), (law.pos_y2, law.AI2_Texture), (law.pos_y3, law.AI3_Texture),
    (law.pos_y4, law.AI4_Texture), (law.pos_y5, law.User_Texture) }.Where((row, slot) => slot != car - 1).OrderBy(row => row.Item1).Select(row => row.Item2.name));
watch["rival's navigation destination x"] = () => rivals[0].GetComponent<NavMeshAgent>().destination.x.ToString();
watch["prop's angle"] = () => GameObject.Find("Prop").transform.eulerAngles.y.ToString("F0");
// Retaken so the watched values join the baseline; without it the first race step would print them
// all as new.
before = State();
// Run takes 0.1 s frames while the time passed is below seconds - 0.05, so 10.5 s is 105 frames.
Step("10.5 s: the player's badge and the timer", seconds: 10.5f);
Step("12 s: the countdown runs", seconds: 1.5f);
// Enter calls OnTriggerEnter at once, outside any frame; the default 0.2 s run then shows its
// effects.
Step("The player's car through the checkpoint: +20", enter: ("CheckPoint", user));
Step("2 s later the checkpoint is gone", seconds: 2.1f);
Step("The player passes four waypoints, the rivals three, two and one", drive: new[] { (user, 4), (rivals[0], 3), (rivals[1], 2), (rivals[2], 1) });
Step("The last rival passes four more", drive: new[] { (rivals[2], 4) });
Step("A rival crosses the finish line", enter: ("FinishLine", rivals[0]));
Step("The player crosses it after: nothing", enter: ("FinishLine", user));
Step("The player crosses the player's finish", enter: ("PlayerFinish", user));
Step("Lap 1", enter: ("LapLine", user));
Step("Lap 2", enter: ("LapLine", user));
Step("Lap 3: the race is won", enter: ("LapLine", user));

Console.WriteLine("\n(the race again)");
// Host.Load removes objects but keeps PlayerPrefs, so the Unlock1 written by the win carries into
// the menu at the end.
Load(2);
Step("40 s: the last second", seconds: 40);
Step("Out of time: game over", seconds: 2);
Step("Menu", 400, 420);
Step("Play", 900, 400);
Step("Forward: track 2 is open", 1180, 380);

void Load(object level)
{
    Scenes.Load(level);
    watch.Clear();
    // A fresh baseline, so the next step reports changes within the new scene rather than against
    // the old one.
    before = State();
    Console.WriteLine($"\n### {Scenes.Levels[Application.loadedLevel]}: {string.Join(", ", Host.Objects.Select(g => g.name))}");
}

// x = -1 means no click, KeyCode.None means no key, and the default 0.2 s is two 0.1 s frames. The
// enter and drive arguments act before those frames run.
void Step(string what, float x = -1, float y = -1, KeyCode key = KeyCode.None, float seconds = 0.2f,
    (string trigger, GameObject car)? enter = null, (GameObject car, int waypoints)[] drive = null)
{
    Console.WriteLine($"\n> {what}");
    if (x >= 0) Host.Click(x, y);
    Host.Press(key);
    if (enter is var (trigger, entering)) Host.Enter(GameObject.Find(trigger), entering);
    foreach (var (driven, waypoints) in drive ?? []) Scenes.Drive(driven, waypoints);
    Host.Run(seconds);
    Console.WriteLine("  drew: " + string.Join(", ", Host.Drawn));
    var now = State();
    // A key new since the last snapshot prints without an arrow. A key that disappeared, such as
    // one for a removed object, prints nothing.
    foreach (var (name, value) in now.Where(item => !before.TryGetValue(item.Key, out var old) || old != item.Value))
        Console.WriteLine($"  {name}: {(before.TryGetValue(name, out var old) ? old + " -> " : "")}{value}");
    before = now;
    // A level asked for during the step, by name or by index, is loaded only after the step's
    // changes are printed.
    if (Application.levelAsked != null) Load(Application.levelAsked);
}

Dictionary<string, string> State()
{
    var state = Host.Prefs.ToDictionary(pref => "PlayerPrefs " + pref.Key, pref => pref.Value.ToString());
    state["level asked"] = Application.levelAsked?.ToString();
    state["URL opened"] = Application.urlOpened;
    state["quit"] = Application.quit.ToString();
    state["timeScale"] = Time.timeScale.ToString();
    // Keys use object names, so objects sharing a name overwrite each other's entries, and the
    // last one in creation order wins.
    foreach (var g in Host.Objects)
    {
        state[g.name] = g.activeSelf ? "on" : "off";
        foreach (var behaviour in g.GetComponents<Behaviour>())
            state[g.name + "'s " + behaviour.GetType().Name] = behaviour.enabled ? "enabled" : "disabled";
        foreach (var audio in g.GetComponents<AudioSource>())
            state[g.name + "'s music"] = audio.isPlaying ? "playing" : "stopped";
        foreach (var ads in g.GetComponents<AdService>())
            state["ads asked"] = ads.adsAsked.ToString();
    }
    foreach (var (name, value) in watch) state[name] = value();
    return state;
}

/// <summary>
/// The game's scenes as their scene files build them: objects with their names and tags, the
/// scripts with the values set in the editor, and blank placeholders for textures and styles.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Scene indices in build order. Load uses an index directly and a name through IndexOf; a name
    /// not listed gives -1, which reaches the else branch and builds Race.
    /// </summary>
    public static readonly string[] Levels = { "MainMenu", "MainSelectionScene", "Race" };

    /// <summary>Loads a level by name or index: every object goes, and the level's scene is built.</summary>
    public static void Load(object level)
    {
        var index = level is int number ? number : Array.IndexOf(Levels, level);
        Host.Load(index);
        if (index == 0) MainMenu();
        else if (index == 1) CarSelection();
        else Race();
    }

    static void MainMenu()
    {
        var camera = new GameObject("Main Camera");
        Add<mainUI>(camera);
        camera.AddComponent<AudioSource>().Play();
    }

    static void CarSelection()
    {
        var cars = Enumerable.Range(1, 4).Select(n => new GameObject("Car" + n) { tag = "Car" + n }).ToArray();
        foreach (var hidden in cars.Skip(1)) hidden.SetActive(false);
        var buttons = new GameObject("Buttons");
        var gui = Add<Buttons_GUI>(buttons);
        gui.carObjects = cars;
        gui.Buttons = buttons;
        gui.Cam1 = new GameObject("Cam1");
        gui.Cam2 = new GameObject("Cam2");
        gui.BG = new GameObject("BG");
        gui.Cam2.SetActive(false);
        gui.BG.SetActive(false);
    }

    /// <summary>The race, with the cars of the layout that CarSelection picks.</summary>
    static void Race()
    {
        // Must be 1 to 4: the slot equal to it becomes the player's UserG car. With any other
        // value, user stays null.
        var car = PlayerPrefs.GetInt("CarSelection");
        var path = Enumerable.Range(0, 6).Select(n => new GameObject("Waypoint" + n).transform).ToArray();
        // Waypoints sit at x = 100, 200 up to 600. Car k starts at z = 5k, over 100 from the first
        // waypoint, so with distFromPath 20 no car advances at the start.
        for (var n = 0; n < path.Length; n++) path[n].position = new Vector3(100 * (n + 1), 0, 0);
        var law = Add<CircuitLaw>(new GameObject("GUI"));
        law.awien = new GameObject("awien");
        law.awien.AddComponent<Collider>();
        GameObject user = null, rival = null;
        for (var k = 1; k <= 4; k++)
        {
            // Rival tags match trig_Lap: slot 1 is AI, and slots 2 to 4 are AI2 to AI4. With car 3
            // this gives UserG3 (Player), Cond3RivalCarGL1 (AI), GL2 (AI2) and GL4 (AI4).
            var g = k == car ? user = new GameObject("UserG" + k) { tag = "Player" }
                : new GameObject("Cond" + car + "RivalCarGL" + k) { tag = k == 1 ? "AI" : "AI" + k };
            CarControlScript control = k == car ? g.AddComponent<CarControlScript>() : k == 1 ? g.AddComponent<AICarScriptRivalGL1>()
                : k == 2 ? g.AddComponent<AICarScriptRivalGL2>() : k == 3 ? g.AddComponent<AICarScriptRivalGL3>() : g.AddComponent<AICarScriptRivalGL4>();
            control.path = path;
            g.transform.position = new Vector3(0, 0, 5 * k);
            g.AddComponent<Collider>();
            // The first rival slot: slot 1, or slot 2 when the player drives car 1.
            if (k != car) rival ??= g;
        }
        var ai = Add<CarAI>(rival);
        rival.AddComponent<NavMeshAgent>();
        ai.en = true;
        ai.target = user.transform;

        var timer = Add<tango>(new GameObject("RaceTimer"));
        timer.en_tame_gui = true;
        timer.tame = 30;
        timer.uad = new GameObject("uad");
        timer.uad.AddComponent<AdService>();
        Add<Pause>(new GameObject("Pause"));
        var result = Add<FinalTouchDown>(law.finalTouchDown = new GameObject("finalTouchDown"));
        result.win = Hidden("Win");
        result.lose = Hidden("Lose");
        var checkPoint = Add<trig_Tame_Attack>(new GameObject("CheckPoint"));
        checkPoint.taming = timer.gameObject;
        checkPoint.mat = new Material();
        Add<trig_Lap>(new GameObject("LapLine")).circuitLaw = law.gameObject;
        Add<Ending>(new GameObject("FinishLine")).finishing = Hidden("Finishing");
        Add<En_Finishing>(new GameObject("PlayerFinish")).finishing_1 = Hidden("Finishing_1");
        Add<Cylinder_Movement>(new GameObject("Prop")).speed = 90;
    }

    /// <summary>The engine's physics carries the car over its next waypoints, a frame each, and a frame on.</summary>
    public static void Drive(GameObject car, int waypoints)
    {
        var control = car.GetComponent<CarControlScript>();
        for (var n = 0; n < waypoints; n++)
        {
            // Puts the car on the waypoint it heads for, so that frame's Update finds distance 0
            // and moves currentPathObj on. Example: UserG3 driven 4 from index 0 ends heading for
            // index 4.
            car.transform.position = control.path[control.currentPathObj].position;
            Host.Frame();
        }
        // Objects update in creation order, so GUI, which is made before the cars, ran its Update
        // ahead of the last advance. This frame gives it one more Update after that advance.
        Host.Frame();
    }

    static GameObject Hidden(string name)
    {
        var g = new GameObject(name);
        g.SetActive(false);
        return g;
    }

    /// <summary>Adds the script with a blank placeholder, named after its field, in each texture and style.</summary>
    static T Add<T>(GameObject g) where T : Component, new()
    {
        var script = g.AddComponent<T>();
        // Only public fields of exactly Texture or GUIStyle are filled. Their field names are what
        // DrawTexture and Button record, so Drawn shows texture field names and buttons as [field
        // name].
        foreach (var field in typeof(T).GetFields())
            if (field.FieldType == typeof(Texture))
                field.SetValue(script, new Texture { name = field.Name, width = 1280, height = 800 });
            else if (field.FieldType == typeof(GUIStyle))
                field.SetValue(script, new GUIStyle { name = field.Name });
        return script;
    }
}
