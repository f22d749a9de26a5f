using UnityEngine;

public class navigation : MonoBehaviour
{
    public GameObject panel;                    //controlls panel
    public GameObject playpanel;                // play episode panel
    public GameObject settingpanel;             // setting panel
    public GameObject musicon;                  // music on button
    public GameObject musicoff;                 // music off button
    public GameObject creditsoff;               // credits close button
    /// <summary>
    /// Holds the background music object that is switched on and off.
    /// </summary>
    public GameObject audio;                    // music

    public void controlls()
    {
        panel.SetActive(true);                  // turning controls panel on
    }
    public void back()
    {
        panel.SetActive(false);                 // close controls panel when back button pressed
    }
    public void platmenu()
    {
        playpanel.SetActive(true);              // turning play episode panel on
    }
    public void setmenu()
    {
        settingpanel.SetActive(true);           // turning settings panel on
    }
    public void Quit()
    {
        Application.Quit();                     // quitting the application
    }
    /// <summary>
    /// Hides the music and leaves the off button showing, so this pairs with offmusic.
    /// </summary>
    public void onmusic()
    {
        musicon.SetActive(true);                // turn the on button ON 
        musicoff.SetActive(false);              // turn the off button OFF
        audio.SetActive(false);                 // turn the looping background music OFF
    }
    /// <summary>
    /// Brings the music back and swaps back to the on button.
    /// </summary>
    public void offmusic()
    {
        musicon.SetActive(false);               // the music off button appears
        musicoff.SetActive(true);               // turn the first button OFF 
        audio.SetActive(true);                  // turn the audio ON - turning the music ON
    }
    public void offcredits()
    {
        creditsoff.SetActive(false);            // credits panel page off
    }
}
