using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    [Fact]
    public void Backgrounds_slide_down_in_turn_and_each_pass_is_counted()
    {
        var passes = Game_Manager.Instance.countBg;
        Program.Load();
        var first = GameObject.Find("BG1");

        Program.Execute("wait 10");
        Assert.InRange(first.transform.position.y, -0.25f, -0.05f);
        Assert.Equal(10.6f, first.transform.position.z, 3);

        Program.Execute("wait 11");
        Assert.False(first.activeSelf);
        Assert.Equal("(0.0, 26.4, 10.6)", first.transform.position.ToString());
        Assert.NotNull(GameObject.Find("BG2"));
        Assert.Equal(2, PlayerPrefs.GetInt("BG"));

        Program.Execute("wait 380");
        Assert.Equal(passes + 1, Game_Manager.Instance.countBg);
    }
}
