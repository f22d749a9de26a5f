using UnityEngine;

/// <summary>
/// Keeps one music object alive across scene loads.
/// </summary>
public class bmusic : MonoBehaviour

{
    private void Awake()
    {
        // The count includes this object, so more than one means a copy already exists.
        if (GameObject.FindGameObjectsWithTag("music").Length > 1)  //looking in game for more than 1 music object with the tag music
        {
            Destroy(gameObject);                                    // destroy this object
        }
        DontDestroyOnLoad(gameObject);                              // tries to make the object not be destroyed when a new scene is loaded so when you are on the main menu, the background music wont stop.
    }
}
