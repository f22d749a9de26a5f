using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the saved skill count, which is read again every frame.
/// </summary>
public class keyss : MonoBehaviour
{ public Text noofkeys;                    // text that is placed with slot

    public void Update()
    {
        // 7 is the cap set in Collision.wincol.
        if (PlayerPrefs.GetInt("skill", 0) >= 7)
        { noofkeys.text = "Skill : Max"; }          // end of the game reached max skill
        else
        { noofkeys.text = "Skill : " + PlayerPrefs.GetInt("skill", 0).ToString(); } // update text 
    }
}
