// The start: opens "Bus Selection", then reads commands from standard input; after each line it
// runs one frame and prints the screen's state in one line. The commands are in README.md.
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Each line of standard input is one command, and the screen's state is printed after it as one
/// line. Unknown or empty commands still run a frame.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // The invariant culture makes float.Parse and the printed numbers use a dot as the decimal
        // point on any machine, so "speed 2.5" reads the same everywhere.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        // Scenes.Open clears saved prefs and runs the first frame, so the first printed state
        // already shows the spawned first bus.
        Scenes.Open("Bus Selection");
        Console.WriteLine(State());
        string line;
        // ReadLine returns null at the end of input, which ends the loop.
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Trim().Split(' ');
            // The vehicle is looked up again for every line because loading a level replaces every
            // object. It is null on screens that have no traffic vehicle.
            var vehicle = UnityEngine.Object.FindObjectOfType<VehicleControl>();
            if (words[0] == "frames") Scenes.Frames(int.Parse(words[1]) - 1);
            else if (words[0] == "jump") Engine.Press("Jump");
            else if (words[0] == "hit") Scenes.Hit(words[1]);
            else if (words[0] == "speed") vehicle.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, float.Parse(words[1]));
            else if (words[0] == "height") vehicle.transform.position.y = float.Parse(words[1]);
            else if (words[0].Contains('.')) Set(words[0].Split('.', '='));
            // This frame is where Update sees a "jump" press, and Engine.Frame then clears the
            // press.
            Engine.Frame();
            Console.WriteLine(State());
        }
    }

    // Component.Method clicks the button that calls it; Component.field=value sets the field
    static void Set(string[] parts)
    {
        // The name must match a type in the assembly that holds VehicleControl exactly, for
        // example "TimerCalculation".
        var type = typeof(VehicleControl).Assembly.GetType(parts[0]);
        var component = UnityEngine.Object.FindObjectOfType(type);
        // Split on '.' and '=' turns "replayGame.pause" into two parts, which means a call with no
        // arguments. "TimerCalculation.mints=5" gives three parts, which means a field set.
        if (parts.Length == 2) type.GetMethod(parts[1]).Invoke(component, null);
        else
        {
            var field = type.GetField(parts[1]);
            // Convert.ChangeType turns the text into the field's type, so "5" becomes the int 5
            // for an int field.
            field.SetValue(component, Convert.ChangeType(parts[2], field.FieldType));
        }
    }

    /// <summary>
    /// The selection line is used when a SelectionOfBus is active. Otherwise the level line is used
    /// when a TimerCalculation exists. Any other scene prints only its name, for example "Main
    /// Menu".
    /// </summary>
    static string State()
    {
        var selection = UnityEngine.Object.FindObjectOfType<SelectionOfBus>();
        if (selection != null)
            return "bus " + selection.CurrentBus + " " + selection.InstantiatedBus.name + " | price " + selection.busPrice.text
                + " | cash " + selection.presentCash.text + " | lock " + On(selection.lockScreen.gameObject)
                + " | play " + selection.playingButton.interactable + " | purchase " + selection.buttonForPurches.interactable
                + " | loading " + On(selection.loadingScene.gameObject);
        var timer = UnityEngine.Object.FindObjectOfType<TimerCalculation>();
        if (timer == null) return Application.loadedLevelName;
        var screens = UnityEngine.Object.FindObjectOfType<replayGame>();
        var vehicle = UnityEngine.Object.FindObjectOfType<VehicleControl>();
        // Once the traffic vehicle has ended, FindObjectOfType returns null and the line shows
        // "destroyed".
        return "mints " + timer.mints + " | cash " + timer.collectCash.text + " | game over " + On(timer.GameOverPopUp)
            + " (no fuel " + On(timer.noFuel.gameObject) + ", out of time " + On(timer.OutOfTime.gameObject) + ")"
            + " | pause " + On(screens.PausePanel) + " | game UI " + On(screens.gameUi) + " | map " + On(screens.map)
            + " | timeScale " + Time.timeScale + " | audio paused " + AudioListener.pause + " | BusStopManager.timer " + BusStopManager.timer
            + " | vehicle " + (vehicle == null ? "destroyed" : "hit " + vehicle.Hit + ", speed " + vehicle.speed
                + ", agent " + vehicle.GetComponent<NavMeshAgent>().enabled + ", car " + On(vehicle.Car)
                + ", wreck " + On(vehicle.DestroyedVehicle) + ", shake " + UnityEngine.Object.FindObjectOfType<CameraShake>().enabled);
    }

    /// <summary>
    /// This reads only the object's own active flag.
    /// </summary>
    static string On(GameObject gameObject) { return gameObject.activeSelf ? "on" : "off"; }
}
