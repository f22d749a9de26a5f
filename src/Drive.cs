using UnityEngine;

/// <summary>
/// Moves the transform directly rather than through physics forces, so it must be disabled to stop
/// the car.
/// </summary>
public class Drive : MonoBehaviour
{
    public float MotorForce = 1.0f;     // initial motor force for acceleration
    public float acceleration = 1.0f;   // value of acceleration
    public float steerangle = 1.0f;     // angle value of steering

    string horizontalAxis = "Horizontal";
    string verticalAxis = "Vertical";       // stores the values of movement
    float inputHorizontal;
    float inputVertical;

    void FixedUpdate()
    {
        // Constant forward drive: with MotorForce 1 and the default 0.02 s fixed step, this is
        // 0.02 units per step.
        transform.Translate(0, 0, 1f * Time.deltaTime * MotorForce);    // translate 1 unit forward at a value time the motor force

        inputHorizontal = SimpleInput.GetAxis(horizontalAxis);
        inputVertical = SimpleInput.GetAxis(verticalAxis);

        transform.Rotate(0, inputHorizontal * steerangle, 0, Space.Self);  // rotate at a inputted axis input
        if (inputVertical < 0)
        {
            // Reverse speed is half of MotorForce and ignores how far the stick is pulled back.
            transform.Translate(0, 0, -1f * Time.deltaTime * (MotorForce / 2));     //halve motor force for backwords movement
        }
        else
        {
            // This step is not scaled by time, so it moves inputVertical times acceleration units
            // on every fixed step.
            transform.Translate(0, 0, inputVertical * acceleration);                // translate at a certain acceleration 
        }
    }
}
