using UnityEngine;

/// <summary>
/// Ends the run on a crash or tip-over and runs the win sequence; it shares the "skill" PlayerPrefs
/// key with check and keyss.
/// </summary>
public class Collision : MonoBehaviour
{
    public Drive drv;                           // using the script to access bool value in Drive (movement system class)
    public Rigidbody ab;                        // rigid body is used to add forces or gravity to the car so it flips over
    public float after_c = 1000;                // forces applied on the car
    float no_coll;                              // prevents multiple collisions being detected 
    public manager winscreen;                   // using the script to access manager class bool value

    private void Start()
    {
        // Caps the frame rate at 30 frames per second, so Update runs at most about 30 times a
        // second.
        Application.targetFrameRate = 30;
    }
    void Update()
    {
        Vector3 tilt = ab.rotation.eulerAngles;                                                             // Unity reads each angle 0 to 360
        if (Mathf.DeltaAngle(0, tilt.x) > 70 || Mathf.DeltaAngle(0, tilt.z) > 70 || Mathf.DeltaAngle(0, tilt.x) < -70 || ab.position.z < -15) //x and z, signed from -180 to 180, represent the angle in degrees the car is tilted in and
        {                                                                                                   // z represent how far back the car travelled (game over)

            drv.enabled = false;                                                                            // all movement disabled
            // Runs every frame while the condition holds, so endgame relies on its own flag to act
            // only once.
            FindObjectOfType<manager>().endgame();                                                          // game over screen
        }
    }
    /// <summary>
    /// The parameter is fully qualified because this class is itself named Collision.
    /// </summary>
    void OnCollisionEnter(UnityEngine.Collision collisionInfo)          // a method that has both collision and physics abilities
    {
        if (collisionInfo.collider.tag == "obs")                     // when colliding with a tag (when car collides with tagged object/ collider)

        {
            drv.enabled = false;                                    //disable movement
            // Counts hits tagged "obs", so only the first hit adds the push below; later hits only
            // call endgame again.
            no_coll++;

            if (no_coll <= 1)                                       // collide once 
            {
                ab.AddForce(0, 0, after_c);                         // car flips
            }
            FindObjectOfType<manager>().endgame();                 // Game over
        }
    }
    public void wincol()                                            // triggers all the win elements
    {
        drv.enabled = false;                                        // movement off
        ab.AddForce(0, 0, after_c);                                 // car spins

        winscreen.levelcomplete();                                  //load win screen
        winscreen.gamecam.SetActive(true);                          // change active camera to camera that points at car
        FindObjectOfType<pausemenu>().controllsoff();               // turn off controlls panel

        // The count stops at 7, the value keyss shows as "Max".
        if (PlayerPrefs.GetInt("skill", 0) < 7)                     // add 1 to key number up to a maximum
        {
            PlayerPrefs.SetInt("skill", PlayerPrefs.GetInt("skill", 0) + 1);
        }
    }
}
