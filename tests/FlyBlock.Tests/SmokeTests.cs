using UnityEngine;
using Xunit;

public class SmokeTests
{
    [Fact]
    public void startShowsMainMenu()
    {
        Play.start(("PlayerCoin", 700));
        Assert.True(Play.shown("PlayBtn"));
        Assert.Contains("audio mainui_bgn", Play.show("BgmSource"));
        Play.run("click PlayBtn\nwait 1.5");
        Assert.Equal(40, GameMap.Instance.getAllGrids().FindAll(g => g.getOnSurfaceBlock() != null).Count);
        Assert.True(Play.tapGroup());
        Assert.Equal(0, ConsolePlayer.exceptionCount);
    }
}
