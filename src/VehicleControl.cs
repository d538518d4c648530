using UnityEngine;
using DG.Tweening;
using SWS;

// this script is attached to every vehicle and controls its movements and calls out explosion process .
public class VehicleControl : MonoBehaviour {

    public Rigidbody RB; // vehicle's rigidbody used to get velocity of the vehicle
    public navMove VehicleMove; // vehicle's navigation system script 
    private NavMeshAgent navAgent; // vehicle's naviation mesh agent component
    public BoxCollider VehicleCollider; // vehicle's box collider 
    public Transform fL; // front left wheel
    public Transform fR; // front right wheel
    public Transform bL; // back left wheel
    public Transform bR; // back right wheel
    public bool Hit; // set once the vehicle is hit by the player
    public bool canExplode;
    public float speed; // current speed of the vehicle
    public GameObject explosions; // explosion effects enabled on explosion
    public GameObject Car, DestroyedVehicle; // car object and destroydVehicle prefab
    public float Fr;
    public int one; // guards the one-time destroy process
    public bl_MiniMapItem MMIcon; // minimap script to destroy after explosion
    public AudioSource explosionAudio;
    private float RotationSpeed = 5; 
    private CameraShake cameraForShake;

    void Start ()
    {
        cameraForShake = FindObjectOfType<CameraShake>();
        RB = GetComponent<Rigidbody>();
        navAgent = GetComponent<NavMeshAgent>();
        MMIcon = GetComponent<bl_MiniMapItem>();
        // Overrides whatever speed the agent had in the inspector.
        navAgent.speed = 9; // initail speed

    }
	
	void Update ()
    {
        if(!Hit)
        {
            // Wheels spin at a fixed 360 degrees per second until hit, whatever the real speed.
            fL.Rotate(360 *Time.deltaTime,0,0); // rotate while vehicle is moving 
            fR.Rotate(360 * Time.deltaTime,0,0);
            bL.Rotate(360 * Time.deltaTime,0,0);
            bR.Rotate(360 * Time.deltaTime,0,0);
        }
   
        speed = RB.velocity.magnitude;
        if(Hit)
        {
            // A hit vehicle thrown above y = 21 explodes at once. This runs every frame while it
            // stays up there.
            if(transform.position.y>21)
            {
                explosion();
            }
            speed = RB.velocity.magnitude; // check how much speed at this moment 
            // Runs on every frame while slow, so several CanExplode calls can be queued at once.
            if(speed<=1) // if speed is less then 1 
            {
                RB.mass = 20;
                RB.isKinematic = false;
                RB.useGravity = false;
                Invoke("CanExplode",1); // explode after these seconds.
            }
        }

    }
    void OnTriggerEnter(Collider other)
    {
       
        // Only objects tagged "Player" count as a hit; other triggers are ignored.
        if (other.gameObject.tag == "Player") // if vehicle hit with the vehicle then stop the motion process..
        {
          
            VehicleMove.Stop(); // stop the vehicle navigation system to stop the motion
            Hit = true; 
            Debug.Log("stop + player ");
        }
    }

    private void explosion()
    {
        if (explosionAudio!=null)
        { 
        explosionAudio.enabled = true;
        }
        explosions.SetActive(true); // explosion effets enabled 
        cameraForShake.enabled = true;
        Destroy(transform.gameObject,2.2f); // remove the object after these seconds
        // explosion can run many times. The effects and the timed Destroy repeat, but this block
        // runs once because one leaves 0.
        if (one == 0)
        {
            MMIcon.DestroyItem(true); // call the minimap script distroying process 
            one = 4; // one more time destroak process disabled in this way using one
            // Each destroyed vehicle takes 10 off BusStopManager.timer.
            BusStopManager.timer = BusStopManager.timer-10; // remove the amount of time related the passenger 's waiting time
            Car.SetActive(false); //disabled main car prefab for main effect will come 
            DestroyedVehicle.SetActive(true); // enabled destroy vehicle prefab for gabbage 
            Debug.Log("destroyed vehicle");
        }
}

    /// <summary>
    /// speed here is the value from the last Update. A vehicle still at 1.5 or below when this
    /// fires does not explode.
    /// </summary>
    private void CanExplode()
    {
        if (speed > 1.5f)
        {
            Debug.Log("vehicle can explode");
            explosion();
        }
    }
}
