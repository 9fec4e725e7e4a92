/*
 * Plays the gym, job centre and death scenes and checks the saved values and shown objects that
 * result. Each test calls Start with a scene and pairs of keys and values, drives the scene with
 * Program command lines through Do, and reads state back through Play's helpers and Program.Find.
 * Frame counts in the waits matter. A load asked for during a frame happens only when that frame
 * ends, and a press is seen only in the next frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class GymWorkDeathTests
{
    /// <summary>
    /// Looked up on each use, since every load makes new objects.
    /// </summary>
    static Button Promote => Program.Find<Button>("Promote");

    [Fact]
    public void PunchesCountUntilTimeIsUpThenScoreAndEnergyOnce()
    {
        // The gym session starts with Strength 20 and Sick 10, and its clock reads 15:59.
        Start(6, "Strength", 20f, "Sick", 10f);
        Assert.Equal("15:59", Text("textTime"));
        var bag = GameObject.Find("Bags").transform;
        Do("tap Bag");
        // A tap turns the bag on x, and six frames later it is back at rest.
        Assert.True(bag.localRotation.x < 0);
        Do("wait 6");
        Assert.Equal(0, bag.localRotation.x);
        // Eleven more taps make twelve. Each tap plays the punch sound once and adds 1 to
        // Strength, taking it from 20 to 32.
        for (int punch = 1; punch < 12; punch++)
            Do("tap Bag");
        Assert.Equal(12, Program.Find<AudioSource>("punching").plays);
        Assert.Equal(32f, Float("Strength"));
        Assert.False(Shown("ScoreCanvas"));

        // Once the time has run out, a tap changes nothing: the plays and Strength stay as they
        // were. The score lists the 12 punches, and Sick rises from 10 to 12, the 2 of used
        // energy, only once.
        Do("wait 1000", "tap Bag", "wait 10");
        Assert.True(Shown("ScoreCanvas"));
        Assert.Equal("Punches : 12\nStrength : +1\nUsed Energy : 2", Text("Scores"));
        Assert.Equal(12f, Float("Sick"));
        Assert.Equal(12, Program.Find<AudioSource>("punching").plays);
        Assert.Equal(32f, Float("Strength"));
        Do("click EndEx");
        Assert.Equal(5, Scene);
    }

    [Fact]
    public void JobCentreListsWhatIsMissingAndTakesAJobWhenNothingIs()
    {
        // The Shop Keeper job needs Experience 5, so with 4 the list of what is missing has one
        // line, Experience : +1.
        Start(7, "Hours", 9, "Knowledge", 15, "Math", 5, "Experience", 4, "Strength", 95f, "CurrentWork", 1,
            "workLevel", 3, "BHappiness", 30);
        Do("click ShopKeeper");
        Assert.Equal("Shop Keeper", Text("TitleDesc"));
        Assert.Contains("$35/day", Text("Desc"));
        Assert.Equal("\nExperience : +1", Text("Qual"));
        Assert.True(Shown("CanvasApply"));
        // The refusal stays up through the 179th wait after the click and is gone at the next
        // frame; CurrentWork stays 1.
        Do("click apply", "wait 179");
        Assert.True(Shown("CanvasCantApply"));
        Do("wait");
        Assert.False(Shown("CanvasCantApply"));
        Assert.Equal(1, Int("CurrentWork"));
        Do("click Postman");
        Assert.Contains("\nStrength : +1\n", Text("Qual"));

        // Set directly in the store; the next click reads it without a reload.
        PlayerPrefs.SetInt("Experience", 5);
        Do("click ShopKeeper", "click apply");
        // Taking the job sets CurrentWork to 2, starts workLevel at 0 and opens the work and
        // promote canvases.
        Assert.Equal(2, Int("CurrentWork"));
        Assert.Equal(0, Int("workLevel"));
        Assert.True(Shown("CanvasWork") && Shown("CanvasPromote"));
        Assert.False(Shown("CanvasApply"));
        // A day's work at level 0 leaves Money at 35. It moves Hours from 9 to 18, Experience from
        // 5 to 6 and BHappiness from 30 to 2. Skip then closes the working screen, and BHappiness
        // reads 0.
        Do("click work");
        Assert.True(Shown("CanvasWorking"));
        Assert.False(Shown("CanvasWork"));
        Assert.Equal(35, Int("Money"));
        Assert.Equal(2, Int("BHappiness"));
        Assert.Equal(18, Int("Hours"));
        Assert.Equal(6, Int("Experience"));
        Do("click Skip");
        Assert.False(Shown("CanvasWorking"));
        Assert.Equal(0, Int("BHappiness"));
    }

    [Fact]
    public void WorkPaysByLevelAndPromotionWaitsForAFullBar()
    {
        Start(7, "Hours", 17, "CurrentWork", 2, "workLevel", 2, "BHappiness", 10);
        Do("click ShopKeeper");
        Assert.True(Shown("CanvasWork"));
        // With BHappiness 10 the promote button is disabled and red, so its click is ignored. Work
        // at level 2 pays 90 and takes 2 BHappiness.
        Assert.False(Promote.enabled);
        Assert.Equal(Color.red, Promote.image.color);
        Do("click Promote", "click work");
        Assert.Equal(2, Int("workLevel"));
        Assert.Equal(90, Int("Money"));
        Assert.Equal(8, Int("BHappiness"));

        Start(7, "Hours", 9, "CurrentWork", 11, "workLevel", 15);
        Do("click Lawyer");
        Assert.True(Shown("CanvasWork"));
        Do("click work");
        // Lawyer at level 15 pays 576461 for one day.
        Assert.Equal(576461, Int("Money"));

        // BHappiness 115 shows the bar at scale 1 and enables promote. Promoting to level 3
        // disables the button again and shows the bar at 0.625.
        Start(7, "CurrentWork", 2, "workLevel", 2, "BHappiness", 115);
        Assert.True(Promote.enabled);
        Assert.Equal(Color.white, Promote.image.color);
        Assert.Equal(1, Program.Find<Image>("BHlevel").rectTransform.localScale.x);
        Do("click Promote");
        Assert.Equal(3, Int("workLevel"));
        Assert.False(Promote.enabled);
        Assert.Equal(0.625f, Program.Find<Image>("BHlevel").rectTransform.localScale.x, 0.0001);
        Do("click Exit");
        Assert.Equal(5, Scene);
    }

    [Fact]
    public void OnlyAFinishedAdPaysAHundredOnce()
    {
        // A finished ad pays 100 once: the button then disables itself, so the second click adds
        // nothing.
        Start(7, "Money", 10);
        Do("ads Finished", "click ShowAds", "click ShowAds");
        Assert.Equal(110, Int("Money"));
        Assert.False(Program.Find<Button>("ShowAds").enabled);

        // A skipped or failed ad pays nothing.
        foreach (var outcome in new[] { "Skipped", "Failed" })
        {
            Start(7, "Money", 10);
            Do("ads " + outcome, "click ShowAds");
            Assert.Equal(10, Int("Money"));
        }

        Start(7, "Money", 10);
        // With no ad ready, the click pays nothing over five frames; once a finished ad is served,
        // the next frame pays it.
        Do("click ShowAds", "wait 5");
        Assert.Equal(10, Int("Money"));
        Do("ads Finished", "wait");
        Assert.Equal(110, Int("Money"));
    }

    [Fact]
    public void DeathSpendsAReviveOrAsksToPayOrWatchAnAd()
    {
        // With revives left, the death scene loads the saved Home scene at once and spends one
        // revive. With -6 it still sends the player to Home 3, but the count stays.
        Start(8, "revives", 2, "Home", 2);
        Assert.Equal(2, Scene);
        Assert.Equal(1, Int("revives"));
        Start(8, "revives", -6, "Home", 3);
        Assert.Equal(3, Scene);
        Assert.Equal(-6, Int("revives"));

        // With no revives the Died screen asks $108 here, given Deaths 2 and Money 50. Paying lets
        // Money go to -58, counts a third death and clears all four needs before Home 1 loads.
        Start(8, "Home", 1, "Deaths", 2, "Money", 50, "Sick", 100f, "Sad", 100f, "Thirsty", 100f, "Hungry", 100f);
        Assert.True(Shown("Died"));
        Assert.Equal("Pay $108", Text("PayText"));
        Do("click Pay");
        Assert.Equal(1, Scene);
        Assert.Equal(-58, Int("Money"));
        Assert.Equal(3, Int("Deaths"));
        Assert.Equal(0, Float("Sick") + Float("Sad") + Float("Thirsty") + Float("Hungry"));

        Start(8, "Home", 2, "Sick", 100f, "Sad", 100f, "Thirsty", 100f, "Hungry", 100f);
        // A skipped ad leaves the death scene up; a finished ad clears the needs and loads Home 2.
        Do("ads Skipped", "click WatchAd");
        Assert.Equal(8, Scene);
        Do("ads Finished", "click WatchAd");
        Assert.Equal(2, Scene);
        Assert.Equal(0, Float("Sick") + Float("Sad") + Float("Thirsty") + Float("Hungry"));
    }

    [Fact]
    public void DeathScreenTellsWhenNoAdIsServedAndOpensTheShop()
    {
        // With no ad served, NoAd appears on the 180th frame after the click, counting the click's
        // own frame. It stays for 120 frames, then hides.
        Start(8);
        Do("click WatchAd", "wait 178");
        Assert.False(Shown("NoAd"));
        Do("wait");
        Assert.True(Shown("NoAd"));
        Do("wait 119");
        Assert.True(Shown("NoAd"));
        Do("wait");
        Assert.False(Shown("NoAd"));

        // The shop is scene 9, which the table leaves empty; the death scene first saves 8 under
        // loadedlevel.
        Do("click ShopButton");
        Assert.Equal(9, Scene);
        Assert.Equal(8, Int("loadedlevel"));
    }
}
