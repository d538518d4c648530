using UnityEngine;

// this script is attached to the bus stops and keeps the passengers' waiting time
public class BusStopManager : MonoBehaviour {

    public static int timer; // passengers' waiting time, each destroyed vehicle takes 10 off
}
