using UnityEngine;

// this script is attached to the camera and shakes it while enabled, then turns itself off
public class CameraShake : MonoBehaviour {

    public float duration = 0.5f; // how long one shake lasts in seconds
    public float amount = 0.3f; // how far the camera moves from where it rests
    private Vector3 restPosition; // where the camera rests
    private float timeLeft; // time left of this shake

    void OnEnable ()
    {
        restPosition = transform.position; // remember where the camera rests
        timeLeft = duration;
    }

    void Update ()
    {
        if (timeLeft > 0)
        {
            transform.position = restPosition + Random.insideUnitSphere * amount; // move the camera a little
            timeLeft -= Time.deltaTime;
        }
        else
        {
            transform.position = restPosition; // put the camera back
            enabled = false; // shake is over
        }
    }
}
