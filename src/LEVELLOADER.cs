using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LEVELLOADER : MonoBehaviour
{
    public Slider slider;   // slider used as progress bar for the level loader
    /// <summary>
    /// Loads the scene after the current one in build order.
    /// </summary>
    public void load()
    {
        StartCoroutine(LoadAsynchronously());
    }
    IEnumerator LoadAsynchronously()
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex + 1);       // wait for new scene to be loaded in the back

        while (!operation.isDone)
        {
            // Unity reports 0.9 once loading is done and the scene is waiting to activate, so 0.45
            // maps to 0.5 and 0.9 fills the bar.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);  //progress progresses based of the current loaded scene meaning it goes 0.9 increments
            slider.value = progress;                                    // actual progress bar 

            yield return null;
        }
    }
}
