/*
 * Drives the main menu and car selection scenes with clicks, key presses and timed frames. Each
 * test then checks what the screen drew, which level was asked for and which PlayerPrefs were
 * written. Drawn entries are the field names that Scenes.Add gives textures and styles, with
 * buttons in brackets.
 */
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test starts with no objects and no
    /// PlayerPrefs.
    /// </summary>
    public MenuTests() => Host.Reset();

    static void Click(float x, float y)
    {
        Host.Click(x, y);
        // The click lives only in the first of the two frames; the second redraws, so Drawn shows
        // the screen after the click.
        Host.Run(0.2f);
    }

    [Fact]
    public void MainMenuPicksAnOpenTrack()
    {
        Scenes.Load("MainMenu");
        Host.Frame();
        Click(900, 400);
        Assert.Contains("main_sec", Host.Drawn);
        Click(1180, 380);
        Assert.Contains("lock_screen1", Host.Drawn);
        Assert.DoesNotContain("[next]", Host.Drawn);
        Click(1100, 750);
        Assert.Null(Application.levelAsked);
        // Written by hand, as a win on track 1 would write it.
        PlayerPrefs.SetInt("Unlock1", 1);
        Host.Frame();
        Assert.DoesNotContain("lock_screen1", Host.Drawn);
        Click(50, 380);
        Click(1100, 750);
        Assert.Equal("MainSelectionScene", Application.levelAsked);
        Assert.Equal(1, PlayerPrefs.GetInt("select_location"));
    }

    [Fact]
    public void EscapeOpensTheExitDialogAndYesQuits()
    {
        Scenes.Load("MainMenu");
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.Contains("exit", Host.Drawn);
        Click(400, 260);
        Assert.True(Application.quit);
    }

    [Fact]
    public void CarSelectionWrapsAndStoresTheShownCarsTag()
    {
        Scenes.Load("MainSelectionScene");
        var cars = GameObject.Find("Buttons").GetComponent<Buttons_GUI>().carObjects;
        // Retagged to show that the stored value is the shown car's tag, not its slot.
        cars[1].tag = "Car3";
        Host.Frame();
        Click(370, 270);
        Assert.False(cars[0].activeSelf);
        Assert.True(cars[3].activeSelf);
        Assert.Contains("car_select_4", Host.Drawn);
        Click(980, 270);
        Click(980, 270);
        Assert.Equal(new[] { false, true, false, false }, System.Array.ConvertAll(cars, car => car.activeSelf));
        Click(1100, 750);
        Assert.Equal(3, PlayerPrefs.GetInt("CarSelection"));
        Assert.Null(GameObject.Find("Buttons"));
        Assert.Null(GameObject.Find("Cam1"));
        Assert.True(GameObject.Find("Cam2").activeSelf && GameObject.Find("BG").activeSelf);
    }

    [Fact]
    public void EscapeLeavesCarSelectionOnlyAfterASecond()
    {
        Scenes.Load("MainSelectionScene");
        Host.Frame(0.5f);
        Host.Press(KeyCode.Escape);
        // At 0.9 s after loading, Escape is ignored; at 1.1 s it asks for MainMenu.
        Host.Frame(0.4f);
        Assert.Null(Application.levelAsked);
        Host.Frame(0.2f);
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.Equal("MainMenu", Application.levelAsked);
    }
}
