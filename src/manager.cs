using UnityEngine;
using UnityEngine.SceneManagement;
public class manager : MonoBehaviour
{
    /// <summary>
    /// Set once per scene load, so repeated endgame calls schedule the game-over screen only once.
    /// </summary>
    bool gamehasended = false;                                      // bool that controls when teh game is over. used to stop other method from triggering.
    public GameObject gameoverui, gamecam, winscreenui;             // game objects to access
    public GameObject LEVELLOADER;                                  // game object that makes the level loader
    public float redelay = 5;                                       // delaying the game over screen, allowing for the car to fly to its desired position

    public void loadmenu()
    {                                                                      // scene loader to menu, enabled in the editor
        SceneManager.LoadScene("Menu");
    }
    /// <summary>
    /// Called by name through Invoke, so renaming it breaks endgame.
    /// </summary>
    void gameover()
    {                                                                       // turning game over screen on.
        gameoverui.SetActive(true);
        gamecam.SetActive(true);
        FindObjectOfType<pausemenu>().controllsoff();  
    }
    public void restart()
    {                                                                   // restarting the current level
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        // Clears a timeScale of 0 left by pause or check; the new scene is loaded at the end of
        // this frame.
        Time.timeScale = 1f;
    }
    public void endgame()
    {                                                                    // triggering the bool and run triggers the restart method with a delay
        if (gamehasended == false)
        {
            gamehasended = true;
            Debug.Log("over");
            // Invoke runs on scaled time, so with timeScale 0 the game-over screen never appears.
            Invoke("gameover", redelay);
        }
    }
    public void levelcomplete()
    {
            winscreenui.SetActive(true);                                 // levels complete / win screen
    }
    public void bmenu()
    {
        SceneManager.LoadScene("Menu");                                 // scene loader to menu, triggered in the editor
    }
    public void nextlevel()
    {                                                                   // loading the level
        LEVELLOADER.SetActive(true);
        // The object is activated first because FindObjectOfType skips inactive objects.
        FindObjectOfType<LEVELLOADER>().load();
    }
}
