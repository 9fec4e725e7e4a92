/*
 * Drives the town scene (5) through Play: each test saves a starting store, loads a scene, sends
 * taps, clicks and waits, then reads labels, canvases and saved keys. Start empties the store
 * first, so keys a case doesn't save read as their defaults, and each Start call opens a fresh
 * case within a test.
 */
using Xunit;
using static Play;

public class TownTests
{
    [Fact]
    public void MidnightInTownResetsClassesPaysIncomeAndTakesTheRent()
    {
        // Home 1 pays income rather than rent: Money 20 becomes 30, and the rollover from 23:59
        // zeroes ClassesToday and sets Days to 1.
        Start(5, "Hours", 23, "Minutes", 59, "Home", 1, "ClassesToday", 3, "Money", 20);
        Do("wait 60");
        Assert.Equal("00:00", Text("Clock"));
        Assert.Equal("Classes Taken : (0/3)", Text("ClassesTaken"));
        Assert.Equal("$30", Text("textMoney"));
        Assert.Equal(0, Int("ClassesToday"));
        Assert.Equal(30, Int("Money"));
        Assert.Equal(1, Int("Days"));

        // Home 2 with Money 100 pays Due 25 at midnight, leaving 75 and resetting DaysDue to 0, so
        // the panel shows 7 days until due.
        Start(5, "Hours", 23, "Minutes", 59, "Home", 2, "Due", 25, "DaysDue", 6, "Money", 100);
        Do("wait 60");
        Assert.Equal("$75", Text("textMoney"));
        Assert.Equal("Days Until Due:7\nAmount Due: 25", Text("QualTitle"));
        Assert.Equal(0, Int("DaysDue"));

        // With Money 10 the rent of 25 can't be paid; the scene stays 5 through "wait 59" and
        // "wait 100", and only the next wait moves the player to scene 1 with Home set to 1 and
        // KickoutCanv shown.
        Start(5, "Hours", 23, "Minutes", 59, "Home", 2, "Due", 25, "DaysDue", 6, "Money", 10);
        Do("wait 59", "wait 100");
        Assert.Equal(5, Scene);
        Do("wait");
        Assert.Equal(1, Scene);
        Assert.Equal(1, Int("Home"));
        Assert.True(Shown("KickoutCanv"));
    }

    [Fact]
    public void RestaurantSellsTheChosenDishAndExitClearsTheChoice()
    {
        Start(5, "Money", 12, "Sick", 10f, "Hungry", 20f);
        // Leaving the menu clears the chosen dish, so the later EatButton click with no choice
        // charges nothing.
        Do("tap Restaurant", "click PastaButton", "click ExitMenuButton");
        Assert.False(Shown("FoodCanvas"));
        Assert.Equal("", Text("FoodTitle"));
        Do("tap Restaurant");
        Assert.True(Shown("FoodCanvas"));
        Do("click EatButton", "wait 15");
        Assert.Equal(12, Int("Money"));

        Do("click PastaButton");
        Assert.Equal("Pasta", Text("FoodTitle"));
        Assert.Contains("+15 Sickness", Text("FoodDesc"));
        // Pasta at Money 12 traces to 12 − 10 = 2, Sick 10 + 15 = 25 and Hungry 20 − 10 = 10;
        // Thirsty was never saved, so it goes from 0 to 15.
        Do("click EatButton", "wait 15");
        Assert.Equal(2, Int("Money"));
        Assert.Equal(25f, Float("Sick"));
        Assert.Equal(10f, Float("Hungry"));
        Assert.Equal(15f, Float("Thirsty"));
        Assert.False(Shown("NoMoneyCanvas"));
        // With 2 left, a second pasta is refused and the balance is unchanged.
        Do("click EatButton");
        Assert.True(Shown("NoMoneyCanvas"));
        Assert.Equal(2, Int("Money"));
    }

    [Fact]
    public void PanelShowsRentMoneyClassesStatsAndLivesAndTheClockRuns()
    {
        Start(5, "Home", 2, "Due", 25, "DaysDue", 5, "Money", 40, "Knowledge", 3, "Strength", 35f, "revives", 2,
            "Minutes", 7);
        Do("wait 58");
        Assert.Equal("00:07", Text("Clock"));
        // Due is shown as 7 minus the saved DaysDue: 7 − 5 = 2.
        Assert.Equal("Days Until Due:2\nAmount Due: 25", Text("QualTitle"));
        Assert.Equal("$40", Text("textMoney"));
        Assert.Equal("Classes Taken : (0/3)", Text("ClassesTaken"));
        Assert.StartsWith("Knowledge:3\n", Text("QualDesc"));
        // The saved float Strength 35 is shown as 4.
        Assert.Contains("\nStrength:4\n", Text("QualDesc"));
        Assert.EndsWith("\nHas 2 lives", Text("QualDesc"));
        Do("wait");
        Assert.Equal("00:08", Text("Clock"));

        // Home 4 owes no rent, and a negative revives count is shown as Immortal.
        Start(5, "Home", 4, "revives", -6);
        Do("wait 15");
        Assert.Equal("No Rent", Text("QualTitle"));
        Assert.EndsWith("\nImmortal", Text("QualDesc"));
    }

    [Fact]
    public void SchoolTeachesThreePaidClassesADayWhileOpen()
    {
        Start(5, "Hours", 9, "Money", 12);
        Do("tap School");
        Assert.True(Shown("SchoolCanvas"));
        // Math and Drive are charged, 12 − 10 = 2, and the clock goes from 09:00 to 11:00; the
        // Physics click is refused with CanvasNoClasses and leaves Physics at 0.
        Do("click MathButton", "click DriveButton", "click PhysicsButton", "wait 15");
        Assert.True(Shown("CanvasNoClasses"));
        Assert.Equal("11:00", Text("Clock"));
        Assert.Equal(2, Int("Money"));
        Assert.Equal(1, Int("Knowledge"));
        Assert.Equal(1, Int("Math"));
        Assert.Equal(1, Int("VehicleDrive"));
        Assert.Equal(0, Int("Physics"));
        Assert.Equal(2, Int("ClassesToday"));
        Do("wait 105");
        Assert.False(Shown("CanvasNoClasses"));
        Do("click ExitSchoolButton");
        Assert.False(Shown("SchoolCanvas"));

        // Three classes already taken today: the school still opens, but Art is refused without
        // charge.
        Start(5, "Hours", 20, "Money", 50, "ClassesToday", 3);
        Do("tap School", "click ArtButton", "wait 15");
        Assert.True(Shown("SchoolCanvas"));
        Assert.True(Shown("CanvasNoClasses"));
        Assert.Equal(50, Int("Money"));

        // At 21:00 the school is closed, so only WeAreClosedCanvas appears.
        Start(5, "Hours", 21);
        Do("tap School");
        Assert.False(Shown("SchoolCanvas"));
        Assert.True(Shown("WeAreClosedCanvas"));
    }

    [Fact]
    public void RealEstateSellsTheShownTier()
    {
        Start(5, "Home", 1, "Money", 250700, "DaysDue", 3);
        Do("tap REstate");
        Assert.True(Shown("RECanvas") && Shown("RElowCanvas") && Shown("REBuyCanvas"));
        // The low tier costs 100 (250700 → 250600), sets rent to 25 and restarts DaysDue at 0.
        Do("click BuyRE", "wait 15");
        Assert.False(Shown("REBuyCanvas"));
        Assert.Equal(250600, Int("Money"));
        Assert.Equal(25, Int("Due"));
        Assert.Equal(0, Int("DaysDue"));

        Do("click REMid");
        Assert.True(Shown("REmidCanvas") && Shown("REBuyCanvas"));
        Assert.False(Shown("RElowCanvas"));
        Do("click BuyRE", "wait 15");
        // The middle tier costs 600 (250600 → 250000) and sets rent to 150.
        Assert.Equal(250000, Int("Money"));
        Assert.Equal("Days Until Due:7\nAmount Due: 150", Text("QualTitle"));
        // A second REMid click hides the buy canvas.
        Do("click REMid");
        Assert.False(Shown("REBuyCanvas"));

        Do("click REVil");
        Assert.True(Shown("REvilCanvas") && Shown("REBuyCanvas"));
        // The top tier takes the remaining 250000 and removes rent; buying the middle tier after
        // that with 0 left shows RENOCanvas.
        Do("click BuyRE", "wait 15");
        Assert.Equal(0, Int("Money"));
        Assert.Equal(0, Int("Due"));
        Assert.Equal("No Rent", Text("QualTitle"));
        Do("click REMid", "click BuyRE");
        Assert.True(Shown("RENOCanvas"));
        Do("click REExt", "wait 60");
        Assert.False(Shown("RECanvas") || Shown("REmidCanvas") || Shown("REBuyCanvas"));
        Assert.Equal(4, Int("Home"));
    }

    [Fact]
    public void TownSendsThePlayerToTheGymWorkHomeAndShop()
    {
        Start(5, "Home", 2, "Money", 5);
        Do("tap Gym", "wait 25");
        Assert.Equal(5, Scene);
        Do("wait");
        Assert.Equal(6, Scene);
        Assert.Equal(0, Int("Money"));
        // Home 2 with 4 and Home 1 with 50 are both refused the gym, so Home 1 is turned away
        // whatever its money.
        foreach (var (home, money) in new[] { (2, 4), (1, 50) })
        {
            Start(5, "Home", home, "Money", money);
            Do("tap Gym", "wait 26");
            Assert.Equal(5, Scene);
            Assert.True(Shown("CanvasNoGym"));
        }

        Start(5);
        Do("tap Work", "wait 26");
        Assert.Equal(7, Scene);

        Start(5, "Home", 3);
        Do("click HomeButton", "wait 100");
        Assert.Equal(3, Scene);

        Start(5);
        Do("click ShopButton");
        Assert.Equal(9, Scene);
        // Before the shop opens, the town's scene number is saved under loadedlevel.
        Assert.Equal(5, Int("loadedlevel"));
    }

    [Fact]
    public void AboutPanelStopsBuildingsAnsweringTaps()
    {
        Start(5, "Hours", 9);
        Do("click ShowAboutButton");
        // ShowAboutButton toggles the InOutAbout label between True and False, and taps are
        // ignored while it reads True.
        Assert.Equal("True", Text("InOutAbout"));
        Do("tap School");
        Assert.False(Shown("SchoolCanvas"));
        Do("click ShowAboutButton", "tap School");
        Assert.Equal("False", Text("InOutAbout"));
        Assert.True(Shown("SchoolCanvas"));
    }

    [Fact]
    public void AllFourNeedsFullFadeToTheDeathScreen()
    {
        foreach (var scene in new[] { 5, 2 })
        {
            // Sad at 99.9 keeps the player in the scene, so each of the four needs must be at 100.
            Start(scene, "Home", 2, "Sick", 100f, "Sad", 99.9f, "Thirsty", 100f, "Hungry", 100f);
            Do("wait 101");
            Assert.Equal(scene, Scene);

            Start(scene, "Home", 2, "Sick", 100f, "Sad", 100f, "Thirsty", 100f, "Hungry", 100f);
            // The fade is already on right after the scene loads, before any wait.
            Assert.True(Fading());
            Do("wait 101");
            Assert.Equal(8, Scene);
        }
    }
}
