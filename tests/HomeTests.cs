using Xunit;
using static Play;

public class HomeTests
{
    [Fact]
    public void FirstVisitGivesHomeOneAndFiftyAfterTheFirstMinute()
    {
        Start(1);
        Do("wait 60");
        Assert.Equal("00:01", Text("Clock"));
        Assert.Equal(1, Int("Home"));
        Assert.Equal(50, Int("Money"));
    }
}
