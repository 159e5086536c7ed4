/*
 * Builds the race for each test with CarSelection 3 and select_location 1. The player drives
 * UserG3, and the rivals are Cond3RivalCarGL1, GL2 and GL4. Each test then feeds in time, trigger
 * entries and waypoint drives, and checks waypoint tracking, the timer and checkpoint, standings,
 * laps, the finish triggers and the result. Trigger entries call the scripts at once, outside
 * frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests
{
    readonly GameObject user;

    public RaceTests()
    {
        Host.Reset();
        PlayerPrefs.SetInt("CarSelection", 3);
        PlayerPrefs.SetInt("select_location", 1);
        Scenes.Load(2);
        user = GameObject.Find("UserG3");
    }

    static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    [Fact]
    public void CarHeadsForTheNextWaypointWithinReachAndWrapsAfterTheLast()
    {
        var control = user.GetComponent<CarControlScript>();
        // Waypoint 0 is at x = 100: 25 away is outside distFromPath 20, and 15 away is inside.
        user.transform.position = new Vector3(control.path[0].position.x - 25, 0, 0);
        Host.Frame();
        Assert.Equal(0, control.currentPathObj);
        user.transform.position = new Vector3(control.path[0].position.x - 15, 0, 0);
        Host.Frame();
        Assert.Equal(1, control.currentPathObj);
        // Starting from index 1, five waypoints take the car through index 5 and back to 0.
        Scenes.Drive(user, control.path.Length - 1);
        Assert.Equal(0, control.currentPathObj);
    }

    [Fact]
    public void CountdownStartsAfterElevenSecondsAndRunsOutIntoGameOver()
    {
        var timer = Find<tango>("RaceTimer");
        Host.Run(10.9f);
        Assert.Equal(30, timer.tame);
        timer.gameObject.SendMessage("Taming_Increase");
        Host.Frame(0.2f);
        // 30 plus the 20 from the message, less the 0.2 s frame that crosses the 11 s mark.
        Assert.Equal(49.8, timer.tame, 0.01);
        Host.Run(50);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("youLose", Host.Drawn);
        Assert.False(Find<Pause>("Pause").enabled);
        Assert.True(GameObject.Find("Pause").activeSelf);
        Assert.False(user.GetComponent<CarControlScript>().enabled);
        Assert.Equal(1, Find<AdService>("uad").adsAsked);
        // Find sees only active objects, so this means the GUI object is now hidden.
        Assert.Null(GameObject.Find("GUI"));
        Host.Click(400, 420);
        // Frames still run OnGUI at timeScale 0; only deltaTime becomes 0.
        Host.Frame();
        Assert.Equal("MainMenu", Application.levelAsked);
        Host.Click(700, 420);
        Host.Frame();
        // The second button asks again for the loaded level, by index 2.
        Assert.Equal(Application.loadedLevel, Application.levelAsked);
    }

    [Fact]
    public void CheckpointAddsTimeForThePlayerAndShowsTheBannerForTwoSeconds()
    {
        var timer = Find<tango>("RaceTimer");
        var checkPoint = GameObject.Find("CheckPoint");
        Host.Frame();
        // A rival's entry adds no time and turns the material red.
        Host.Enter(checkPoint, GameObject.Find("Cond3RivalCarGL1"));
        Host.Frame();
        Assert.Equal(30, timer.tame);
        Assert.Equal("red", checkPoint.GetComponent<trig_Tame_Attack>().mat.mainTexture.name);
        Host.Enter(checkPoint, user);
        Host.Run(1.5f);
        Assert.Equal(50, timer.tame);
        Assert.Equal("green", checkPoint.GetComponent<trig_Tame_Attack>().mat.mainTexture.name);
        Assert.Contains("checkPoint", Host.Drawn);
        // 2.1 s after the player's entry the checkpoint object is hidden.
        Host.Run(0.6f);
        Assert.False(checkPoint.activeSelf);
        Assert.DoesNotContain("checkPoint", Host.Drawn);
    }

    [Fact]
    public void StandingsFollowTheCheckedOrders()
    {
        var law = Find<CircuitLaw>("GUI");
        Host.Frame();
        // Slot 3 is the player's car and is skipped; pos_y5 is the player's own row.
        Assert.Equal((48, 89, 131, 172), (law.pos_y1, law.pos_y2, law.pos_y4, law.pos_y5));
        Scenes.Drive(user, 4);
        Scenes.Drive(GameObject.Find("Cond3RivalCarGL1"), 3);
        Scenes.Drive(GameObject.Find("Cond3RivalCarGL2"), 2);
        Scenes.Drive(GameObject.Find("Cond3RivalCarGL4"), 1);
        // With the player at 4 waypoints, GL1 at 3, GL2 at 2 and GL4 at 1, the rows take 48, 89,
        // 131 and 172 in that order.
        Assert.Equal((89, 131, 172, 48), (law.pos_y1, law.pos_y2, law.pos_y4, law.pos_y5));
        Scenes.Drive(GameObject.Find("Cond3RivalCarGL4"), 4);
        // GL4 now has five waypoints, one ahead of the player, and takes the top row.
        Assert.Equal((131, 172, 48, 89), (law.pos_y1, law.pos_y2, law.pos_y4, law.pos_y5));
    }

    [Fact]
    public void ThreeLapsOfThePlayerWinAndUnlockTheNextTrack()
    {
        var lapLine = GameObject.Find("LapLine");
        Host.Frame();
        // The three entries come outside frames; the frame after them lets the result show.
        for (var lap = 0; lap < 3; lap++) Host.Enter(lapLine, user);
        Host.Frame();
        Assert.NotNull(GameObject.Find("Win"));
        Assert.Null(GameObject.Find("Lose"));
        Assert.Equal(0, Time.timeScale);
        // The key is Unlock plus select_location, so winning track 1 writes Unlock1.
        Assert.Equal(1, PlayerPrefs.GetInt("Unlock1"));
    }

    [Fact]
    public void ThreeLapsOfARivalLoseAndACarOfNoTagCountsNoLap()
    {
        var lapLine = GameObject.Find("LapLine");
        var law = Find<CircuitLaw>("GUI");
        Host.Frame();
        // awien is Untagged, so trig_Lap sends nothing.
        Host.Enter(lapLine, GameObject.Find("awien"));
        Assert.Equal(0, law.i1 + law.i2 + law.i3 + law.i4 + law.i5);
        for (var lap = 0; lap < 3; lap++) Host.Enter(lapLine, GameObject.Find("Cond3RivalCarGL2"));
        Host.Frame();
        Assert.NotNull(GameObject.Find("Lose"));
        Assert.Null(GameObject.Find("Win"));
        Assert.Equal(0, PlayerPrefs.GetInt("Unlock1"));
    }

    [Fact]
    public void FinishTriggersTakeTheFirstCarAndThePlayerOnly()
    {
        var finishLine = GameObject.Find("FinishLine");
        var playerFinish = GameObject.Find("PlayerFinish");
        var rival = GameObject.Find("Cond3RivalCarGL4");
        Host.Frame();
        Host.Enter(finishLine, GameObject.Find("awien"));
        Host.Enter(playerFinish, rival);
        Assert.Null(GameObject.Find("Finishing"));
        Assert.Null(GameObject.Find("Finishing_1"));
        Host.Enter(finishLine, rival);
        // Searched through Host.Objects, because Finishing was hidden before and Find cannot see
        // hidden objects.
        var finishing = Host.Objects.First(g => g.name == "Finishing");
        Assert.True(finishing.activeSelf);
        finishing.SetActive(false);
        // Hidden again by hand, it stays hidden when the player crosses the line second.
        Host.Enter(finishLine, user);
        Assert.False(finishing.activeSelf);
        Host.Enter(playerFinish, user);
        Assert.NotNull(GameObject.Find("Finishing_1"));
    }

    [Fact]
    public void PropTurnsAndTheRivalsNavigationFollowsItsTarget()
    {
        var rival = GameObject.Find("Cond3RivalCarGL1");
        Host.Frame(0.5f);
        // Speed 90 over one 0.5 s frame.
        Assert.Equal(45, GameObject.Find("Prop").transform.eulerAngles.y, 0.01);
        user.transform.position = new Vector3(7, 0, 0);
        Host.Frame();
        Assert.Equal(7, rival.GetComponent<NavMeshAgent>().destination.x);
        // With en false, the destination stops following the player's car.
        rival.GetComponent<CarAI>().en = false;
        user.transform.position = new Vector3(9, 0, 0);
        Host.Frame();
        Assert.Equal(7, rival.GetComponent<NavMeshAgent>().destination.x);
    }
}
