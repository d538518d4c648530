/*
 * These tests capture standard output to check ShowAd's logging. Opening each scene logs its own
 * ad. A ShowAd without the unity flag, or one with Unity Ads not ready, logs nothing.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class ShowAdTests
{
    /// <summary>
    /// Debug.Log writes through Console, so pointing Console at a StringWriter collects every log
    /// line from run.
    /// </summary>
    static string Log(Action run)
    {
        var log = new StringWriter();
        Console.SetOut(log);
        run();
        return log.ToString().Trim();
    }

    [Theory]
    [InlineData("Bus Selection", "interstitial ad shown\ninterstitial ad requested")]
    [InlineData("Level", "Unity ad shown")]
    public void EachSceneShowsItsAdOnStart(string level, string log)
    {
        Assert.Equal(log, Log(() => Scenes.Open(level)));
    }

    [Theory]
    [InlineData(false, true)]
    [InlineData(true, false)]
    public void NoAdIsShownWithoutAFlagOrAReadyUnityAd(bool ready, bool unity)
    {
        Scenes.Open("Level");
        Advertisement.ready = ready;
        Assert.Equal("", Log(() =>
        {
            new GameObject("Ad").AddComponent<ShowAd>().unity = unity;
            Engine.Frame();
        }));
    }
}
