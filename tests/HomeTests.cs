/*
 * Plays the home scenes and checks the clock, needs bars, rent, camera pan, sleep and the scene
 * changes they lead to. Each test loads a home with saved values given as key and value pairs and
 * counts frames exactly. A frame is one sixtieth of a second, and a load asked for during a frame
 * happens as that frame ends.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class HomeTests
{
    /// <summary>
    /// Bars show a need as x scale out of 200, so Sick 0.1 shows as 0.0005.
    /// </summary>
    static float SickBar => Program.Find<Image>("Sickk").transform.localScale.x;

    [Fact]
    public void FirstVisitGivesHomeOneAndFiftyAfterTheFirstMinuteAndNeedsRise()
    {
        // On a first visit, Home becomes 1 and Money 50 once the first game minute passes; the
        // minute turns after the 59th wait, not the 58th.
        Start(1);
        Do("wait 58");
        Assert.Equal("00:00", Text("Clock"));
        Do("wait");
        Assert.Equal("00:01", Text("Clock"));
        Assert.Equal(1, Int("Home"));
        Assert.Equal(50, Int("Money"));
        Assert.Equal(1, Int("Minutes"));
        // One minute adds 0.1 to Sick and about 1/60 to Hungry, and the bars catch up a frame
        // later.
        Assert.Equal(0.1f, Float("Sick"), 0.00001);
        Assert.Equal(0.016666f, Float("Hungry"), 0.00001);
        Do("wait");
        Assert.Equal(0.0005f, SickBar, 0.000001);
        Assert.Equal(0.016666f / 200, Program.Find<Image>("Hungryy").transform.localScale.x, 0.000001);
    }

    [Fact]
    public void MidnightAtHomeStartsANewDayAndTakesTheRentOrEvicts()
    {
        // At 23:59 with Home 1, the next minute starts day 5, clears ClassesToday and here adds 10
        // to Money.
        Start(1, "Hours", 23, "Minutes", 59, "Days", 4, "Home", 1, "ClassesToday", 3, "Money", 20);
        Do("wait 59");
        Assert.Equal("00:00", Text("Clock"));
        Assert.Equal(5, Int("Days"));
        Assert.Equal(0, Int("ClassesToday"));
        Assert.Equal(30, Int("Money"));

        // Home 2 has rent of 25 due for six days; with Money 100 the rent is taken and DaysDue
        // cleared.
        Start(2, "Hours", 23, "Minutes", 59, "Home", 2, "Due", 25, "DaysDue", 6, "Money", 100);
        Do("wait 59");
        Assert.Equal(75, Int("Money"));
        Assert.Equal(0, Int("DaysDue"));

        // With only 10, nothing is paid, DaysDue grows to 7 and a fade starts; scene 1 loads on
        // the frame after 100 more.
        Start(2, "Hours", 23, "Minutes", 59, "Home", 2, "Due", 25, "DaysDue", 6, "Money", 10);
        Do("wait 59");
        Assert.True(Fading());
        Assert.Equal(10, Int("Money"));
        Assert.Equal(7, Int("DaysDue"));
        Do("wait 100");
        Assert.Equal(2, Scene);
        Do("wait");
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void DragOnTheBackgroundPansTheCameraWithinItsBounds()
    {
        // A pan moves the camera against the drag by the drag over 28, so -40 and 14 give x 40/28
        // and y -0.5, and isOverUI reads False afterwards. Later drags stop at x from -6 to 8 and
        // y from -1 to 0.
        Start(1);
        Program.Find<Text>("isOverUI").text = "True";
        Do("drag -40 14");
        Assert.Equal("False", Text("isOverUI"));
        Assert.Equal(40 / 28f, Camera.main.transform.position.x, 0.0001);
        Assert.Equal(-0.5f, Camera.main.transform.position.y, 0.0001);
        Do("drag 400 -100");
        Assert.Equal(-6, Camera.main.transform.position.x);
        Assert.Equal(0, Camera.main.transform.position.y);
        Do("drag -400 100");
        Assert.Equal(8, Camera.main.transform.position.x);
        Assert.Equal(-1, Camera.main.transform.position.y);
    }

    [Fact]
    public void FridgeShowsItsMessageForSixtyFrames()
    {
        Start(1);
        // The fridge message stays through 59 waits after the tap and hides at the next frame.
        Do("wait 60");
        Assert.False(Shown("isThereFood"));
        Do("tap Fridge");
        Assert.True(Shown("isThereFood"));
        Do("wait 59");
        Assert.True(Shown("isThereFood"));
        Do("wait");
        Assert.False(Shown("isThereFood"));
    }

    [Fact]
    public void SleepPassesHoursAndCuresOnlyFromTwoHours()
    {
        // The dropdown value is the hours slept minus one. Value 1 sleeps 2 hours, from 10 to 12,
        // and cuts Sick from 45 to 25. Value 0 sleeps 1 hour and leaves Sick as it is, and value 2
        // sleeps 3 hours and clears it.
        Start(1, "Hours", 10, "Sick", 45f);
        Do("tap Bed");
        Assert.True(Shown("CanvasSleep"));
        Do("click ExitSleepButton");
        Assert.False(Shown("CanvasSleep"));

        Do("tap Bed", "select sleephours 1", "click SleepButton", "wait");
        Assert.False(Shown("CanvasSleep"));
        Assert.StartsWith("12:", Text("Clock"));
        Assert.Equal(25f / 200, SickBar, 0.005);
        Do("wait 88");
        // CanvasZZZ stays through 88 more frames after the sleep's wait.
        Assert.True(Shown("CanvasZZZ"));
        Do("wait");
        Assert.False(Shown("CanvasZZZ"));

        Do("tap Bed", "select sleephours 0", "click SleepButton", "wait");
        Assert.StartsWith("13:", Text("Clock"));
        Assert.Equal(25f / 200, SickBar, 0.005);
        Do("wait 90", "tap Bed", "select sleephours 2", "click SleepButton", "wait");
        Assert.StartsWith("16:", Text("Clock"));
        Assert.Equal(0, SickBar);
    }

    [Fact]
    public void WorldButtonFadesToTheTownAndHomeButtonsFadeClears()
    {
        Start(1);
        // The world button fades and loads the town, scene 5, on the 100th wait; the home button's
        // fade clears after 100 frames with no load.
        Do("click WorldButton");
        Assert.True(Fading());
        Do("wait 99");
        Assert.Equal(1, Scene);
        Do("wait");
        Assert.Equal(5, Scene);

        Start(1);
        Do("click HomeButton");
        Assert.True(Fading());
        Do("wait 100");
        Assert.False(Fading());
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void EvictionLandsInHomeOneWithTheRentCleared()
    {
        // Home 3 with 150 due for four days evicts the player on load: Home becomes 1 and the rent
        // is cleared, then OK hides the notice. Home 1 with rent due is left alone.
        Start(1, "Home", 3, "Due", 150, "DaysDue", 4);
        Assert.True(Shown("KickoutCanv"));
        Assert.Equal(1, Int("Home"));
        Assert.Equal(0, Int("Due"));
        Assert.Equal(0, Int("DaysDue"));
        Do("click OK");
        Assert.False(Shown("KickoutCanv"));

        Start(1, "Home", 1, "Due", 25, "DaysDue", 4);
        Assert.False(Shown("KickoutCanv"));
        Assert.Equal(25, Int("Due"));
        Assert.Equal(4, Int("DaysDue"));
    }
}
