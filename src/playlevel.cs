using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The level buttons load scenes by offset from the current scene, so the levels must directly
/// follow this scene in build order.
/// </summary>
public class playlevel : MonoBehaviour
{
    public GameObject levelpanel;           // level select panel 
    public GameObject LEVELLOADER;          // level loader
    public Slider slider;                   // progress bar

    public void back_play()
    {
        levelpanel.SetActive(false);
    }
    public void level_1()
    {
        // Shows the loader panel so the slider is visible while loading.
        LEVELLOADER.SetActive(true);                            
        StartCoroutine(LoadAsynchronously(SceneManager.GetActiveScene().buildIndex + 1));   // load next in line scene
    }
    public void level_2()
    {
        LEVELLOADER.SetActive(true);
        StartCoroutine(LoadAsynchronously(SceneManager.GetActiveScene().buildIndex + 2));   // load level + 2
    }
    public void level_3()
    {
        LEVELLOADER.SetActive(true);
        StartCoroutine(LoadAsynchronously(SceneManager.GetActiveScene().buildIndex + 3));   // load level + 3
    }
    public void level_4()
    {
        LEVELLOADER.SetActive(true);
        StartCoroutine(LoadAsynchronously(SceneManager.GetActiveScene().buildIndex + 4));   // load level + 4
    }
    public void playbutton()
    {
        levelpanel.SetActive(true);                            // level select panel on
    }
    /// <summary>
    /// Same loading loop as LEVELLOADER, but it takes any build index.
    /// </summary>
    IEnumerator LoadAsynchronously(int sceneIndex)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneIndex);     // while the scene is being loaded in the background

        while (!operation.isDone)
        {
            // Loading stops at 0.9 until activation, so dividing by 0.9 lets the bar reach 1.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);   // the actual progress bar 0.9 incrementing value
            slider.value = progress;

            yield return null;
        }
    }
}
