using UnityEngine;

/// <summary>
/// Pausing freezes time, and resuming restores it to 1.
/// </summary>
public class pausemenu : MonoBehaviour
{
    public GameObject pauseui, controls;

    public void controllsoff()
    {
        controls.SetActive(false);
    }
    public void pause()
    {
        pauseui.SetActive(true);                 // turn pause menu ON
        controllsoff();                          // stops overlap
        // A timeScale of 0 stops physics and scaled timers, but Update still runs.
        Time.timeScale = 0f;                     // stop all movement
    }
    public void resume()
    {
        pauseui.SetActive(false);                // turn pause menu OFF
        // Shows the controls again because pause hid them.
        controls.SetActive(true);                // stops overlap
        Time.timeScale = 1f;                     // resume all movement
    }
}
