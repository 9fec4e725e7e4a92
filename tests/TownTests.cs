using Xunit;
using static Play;

public class TownTests
{
    [Fact]
    public void MidnightInTownResetsClassesPaysIncomeAndTakesTheRent()
    {
        Start(5, "Hours", 23, "Minutes", 59, "Home", 1, "ClassesToday", 3, "Money", 20);
        Do("wait 60");
        Assert.Equal("00:00", Text("Clock"));
        Assert.Equal("Classes Taken : (0/3)", Text("ClassesTaken"));
        Assert.Equal("$30", Text("textMoney"));
        Assert.Equal(0, Int("ClassesToday"));
        Assert.Equal(30, Int("Money"));
        Assert.Equal(1, Int("Days"));

        Start(5, "Hours", 23, "Minutes", 59, "Home", 2, "Due", 25, "DaysDue", 6, "Money", 100);
        Do("wait 60");
        Assert.Equal("$75", Text("textMoney"));
        Assert.Equal("Days Until Due:7\nAmount Due: 25", Text("QualTitle"));
        Assert.Equal(0, Int("DaysDue"));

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
        Do("click EatButton", "wait 15");
        Assert.Equal(2, Int("Money"));
        Assert.Equal(25f, Float("Sick"));
        Assert.Equal(10f, Float("Hungry"));
        Assert.Equal(15f, Float("Thirsty"));
        Assert.False(Shown("NoMoneyCanvas"));
        Do("click EatButton");
        Assert.True(Shown("NoMoneyCanvas"));
        Assert.Equal(2, Int("Money"));
    }
}
