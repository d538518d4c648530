/*
 * These tests check VehicleControl in a fresh Level. A Player hit stops the agent and the wheels.
 * If the vehicle then moves fast enough, it explodes, leaves a wreck, removes its minimap item,
 * takes 10 off BusStopManager.timer, shakes the camera and later ends. Other tags, and a hit
 * vehicle that stays slow, do not explode.
 */
using UnityEngine;
using Xunit;

public class VehicleControlTests
{
    static VehicleControl Open()
    {
        Scenes.Open("Level");
        return Object.FindObjectOfType<VehicleControl>();
    }

    [Fact]
    public void APlayerHitThatSlowsThenSpeedsUpExplodesTheVehicle()
    {
        var vehicle = Open();
        var camera = Object.FindObjectOfType<CameraShake>();
        // After the first frame the front left wheel is at 6 degrees. After a second frame that
        // follows a hit, the back right wheel is also still at 6.
        Assert.Equal(6, vehicle.fL.eulerAngles.x, 3);
        Scenes.Hit("Player");
        Engine.Frame();
        Assert.False(vehicle.GetComponent<NavMeshAgent>().enabled);
        Assert.Equal(6, vehicle.bR.eulerAngles.x, 3);
        vehicle.RB.velocity = new Vector3(0, 0, 3);
        // The explosion comes on the 59th frame after the velocity is set, not the 58th.
        Scenes.Frames(58);
        Assert.True(vehicle.Car.activeSelf);
        Engine.Frame();
        Assert.True(vehicle.explosions.activeSelf);
        Assert.True(vehicle.explosionAudio.enabled);
        Assert.Null(vehicle.GetComponent<bl_MiniMapItem>());
        Assert.Equal(-10, BusStopManager.timer);
        Assert.False(vehicle.Car.activeSelf);
        Assert.True(vehicle.DestroyedVehicle.activeSelf);
        Engine.Frame();
        // The camera rests at the origin, so any magnitude other than zero means it is shaking.
        // The 0.5 second duration is 30 frames of 1/60 s, so 40 frames covers it.
        Assert.NotEqual(0, camera.transform.position.magnitude);
        Scenes.Frames(40);
        Assert.False(camera.enabled);
        Assert.Equal(0, camera.transform.position.magnitude);
        // The vehicle is still found after 91 frames and is gone after the 92nd.
        Scenes.Frames(90);
        Assert.NotNull(Object.FindObjectOfType<VehicleControl>());
        Engine.Frame();
        Assert.Null(Object.FindObjectOfType<VehicleControl>());
    }

    [Fact]
    public void OnlyAPlayerHitCounts()
    {
        var vehicle = Open();
        Scenes.Hit("Untagged");
        vehicle.transform.position.y = 22;
        Scenes.Frames(90);
        Assert.False(vehicle.Hit);
        Assert.True(vehicle.GetComponent<NavMeshAgent>().enabled);
        Assert.True(vehicle.Car.activeSelf);
    }

    [Fact]
    public void AHitVehicleThatStaysSlowDoesNotExplode()
    {
        var vehicle = Open();
        Scenes.Hit("Player");
        Scenes.Frames(120);
        Assert.True(vehicle.Car.activeSelf);
    }

    [Fact]
    public void ExplodingAgainAbove21RunsTheOnceOnlyPartOnce()
    {
        var vehicle = Open();
        Scenes.Hit("Player");
        // Height 22 with a Player hit explodes within three frames, yet the timer drops only once,
        // to -10.
        vehicle.transform.position.y = 22;
        Scenes.Frames(3);
        Assert.Equal(-10, BusStopManager.timer);
        Assert.True(vehicle.DestroyedVehicle.activeSelf);
    }
}
