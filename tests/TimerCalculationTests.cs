/*
 * These tests check TimerCalculation in a freshly opened Level. The mints value drops by one every
 * 40 frames, holds while controlSecond is 1 and stops at 0. A Jump press reloads the level,
 * negative cash shows as 0, and GameOver shows the popup with the message chosen by
 * gameOverBcozOf.
 */
using UnityEngine;
using Xunit;

public class TimerCalculationTests
{
    static TimerCalculation Open()
    {
        Scenes.Open("Level");
        return Object.FindObjectOfType<TimerCalculation>();
    }

    [Fact]
    public void MintsDropEvery40FramesAndJumpReloads()
    {
        var timer = Open();
        // Open ran frame 1, so after these 38 frames 39 have run and mints is still 100. Frame 40
        // brings it to 99.
        Scenes.Frames(38);
        Assert.Equal(100, timer.mints);
        Engine.Frame();
        Assert.Equal(99, timer.mints);
        Engine.Press("Jump");
        // The press is seen by the first frame. The second frame runs Start on the reloaded
        // objects, which show 100 again.
        Scenes.Frames(2);
        var reloaded = Object.FindObjectOfType<TimerCalculation>();
        Assert.NotSame(timer, reloaded);
        Assert.Equal(100, reloaded.mints);
    }

    [Fact]
    public void ControlSecondFreezesAndMintsStopAt0()
    {
        var timer = Open();
        timer.controlSecond = 1;
        Scenes.Frames(80);
        Assert.Equal(100, timer.mints);
        timer.controlSecond = 0;
        // Starting from 1, 120 frames would pass 0 twice, and mints must still end at 0.
        timer.mints = 1;
        Scenes.Frames(120);
        Assert.Equal(0, timer.mints);
    }

    [Fact]
    public void ANegativeCashShows0()
    {
        var timer = Open();
        timer.totalCashf = -5;
        timer.collectCash.text = "-5";
        Engine.Frame();
        Assert.Equal("0", timer.collectCash.text);
    }

    [Theory]
    [InlineData(1, true, false, true)]
    [InlineData(2, true, true, false)]
    [InlineData(3, false, false, false)]
    public void GameOverShowsThePopUpAndItsMessage(int cause, bool popUp, bool noFuel, bool outOfTime)
    {
        var timer = Open();
        // Cause 1 shows the popup with "Out Of Time", cause 2 shows it with "No Fuel", and cause 3
        // shows nothing.
        timer.gameOverBcozOf = cause;
        timer.GameOver();
        Assert.Equal(popUp, timer.GameOverPopUp.activeSelf);
        Assert.Equal(noFuel, timer.noFuel.gameObject.activeSelf);
        Assert.Equal(outOfTime, timer.OutOfTime.gameObject.activeSelf);
    }
}
