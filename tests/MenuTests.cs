using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SplashLeadsToTheMenuAfterItsWaits()
    {
        Run("wait 11");
        Assert.True(Find("LoadPage").activeSelf);
        Assert.Equal("Splash", Application.loadedLevelName);
        Run("wait 1.1");
        Assert.Equal("StartMenu", Application.loadedLevelName);
    }
}
