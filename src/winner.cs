/*
 * Checks two static flags each frame: game start enables this object's follow_it component, and
 * size_reduce.ZERO_SIZE ends the game by loading scene 2.
 */
using System;
using UnityEngine;

[Serializable]
public class winner : MonoBehaviour
{
    [NonSerialized]
    public static bool THE_END;
    [NonSerialized]
    public static bool GAME_START;

    public virtual void Update()
    {
        if (GAME_START)
        {
            ((follow_it)this.gameObject.GetComponent (typeof (follow_it))).enabled = true;
            GAME_START = false;
        }
        if (size_reduce.ZERO_SIZE)
        {
            THE_END = true;
            Application.LoadLevel (2);
        }
        // Cleared every frame so the flag triggers once.
        size_reduce.ZERO_SIZE = false;

        return ;
    }

    public virtual void Main()
    {

        return ;
    }
}
