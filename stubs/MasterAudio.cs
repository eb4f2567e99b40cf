// Stand-in for the Master Audio asset: a scene object that plays sounds by name. Nothing is heard:
// each sound played or stopped is printed.
using System;
using UnityEngine;

public class MasterAudio : MonoBehaviour
{
    public static bool SoundsReady;

    void Awake()
    {
        SoundsReady = false;
    }

    void Start()
    {
        SoundsReady = true;
    }

    public static void PlaySound(string sound)
    {
        Console.WriteLine("sound play " + sound);
    }

    public static void StopAllOfSound(string sound)
    {
        Console.WriteLine("sound stop " + sound);
    }
}
