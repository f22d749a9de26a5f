using UnityEngine;

public class check : MonoBehaviour
{
    public GameObject ch;           // skip button
    public float skillreq;          // skill req for the skip button to be shown

    public void Start()
    {
        // At or above the required skill the skip button is hidden and time runs; otherwise time
        // is frozen.
        if (PlayerPrefs.GetInt("skill", 0) >= skillreq)
        {
            ch.SetActive(false);
            Time.timeScale = 1f;                    // hide skip button and play game
        }
        else
        {
            Time.timeScale = 0f;                    // pause game
        }
    }
}
