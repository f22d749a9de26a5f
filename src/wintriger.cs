using UnityEngine;

public class wintriger : MonoBehaviour

{
    /// <summary>
    /// Any collider entering this trigger counts as a win, and wincol adds skill each time it runs.
    /// </summary>
    public void OnTriggerEnter()
    { FindObjectOfType<Collision>().wincol(); }         //win trigger occurs when the player passes a trigger hitbox
}
