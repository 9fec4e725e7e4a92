using UnityEngine;
using Xunit;

// The stand-in's state is static, as Unity's is, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HomeTests
{
    [Fact]
    public void FirstVisitGivesHomeOneAndFiftyAfterTheFirstMinute()
    {
        PlayerPrefs.DeleteAll();
        Program.Load(1);
        Program.Command("wait 60");
        Assert.Equal("00:01", Program.Find<UnityEngine.UI.Text>("Clock").text);
        Assert.Equal(1, PlayerPrefs.GetInt("Home"));
        Assert.Equal(50, PlayerPrefs.GetInt("Money"));
    }
}
