/*
 * Static helpers for MasterAudio's "gamebg1" background sound and the "dead" sound; playing the
 * dead sound stops the background first.
 */
using UnityEngine;

public class LevelSound : MonoBehaviour
{
    public static void playLevelBgSound()
    {
        MasterAudio.PlaySound("gamebg1");
    }
    public static void stopLevelBgSound()
    {
        MasterAudio.StopAllOfSound("gamebg1");
    }

    public static void playDeadSound()
    {
        MasterAudio.StopAllOfSound("gamebg1");
        MasterAudio.PlaySound("dead");
    }
}
