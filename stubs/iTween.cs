// Stand-in for the iTween asset: linear tweens of position, scale and rotation that run each frame
// on their target, once, looped or ping-ponged, as components of the target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }
    public enum LoopType { none, loop, pingPong }

    private int property;
    private Vector3 from, to;
    private float time, delay, elapsed;
    private string loop;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>Moves the world position to the x, y or z given.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Vector3 start = target.transform.position;
        Launch(target, args, 0, start, new Vector3(Get(args, "x", start.x), Get(args, "y", start.y), Get(args, "z", start.z)));
    }

    /// <summary>Starts at the scale given and goes back to the present one.</summary>
    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        Launch(target, args, 1, (Vector3)args["scale"], target.transform.localScale);
    }

    /// <summary>Turns by the x, y or z given, in whole turns.</summary>
    public static void RotateBy(GameObject target, Hashtable args)
    {
        Vector3 start = target.transform.localEulerAngles;
        Launch(target, args, 2, start, start + new Vector3(Get(args, "x", 0), Get(args, "y", 0), Get(args, "z", 0)) * 360f);
    }

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>()) Destroy(tween);
    }

    private static float Get(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    private static void Launch(GameObject target, Hashtable args, int property, Vector3 from, Vector3 to)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.property = property;
        tween.from = from;
        tween.to = to;
        tween.time = Get(args, "time", 1f);
        tween.delay = Get(args, "delay", 0f);
        tween.loop = args.ContainsKey("loopType") ? args["loopType"].ToString() : "none";
        tween.Apply(0f);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = (elapsed - delay) / time;
        if (t < 0) return;
        if (loop == "loop")
        {
            t = t % 1f;
        }
        else if (loop == "pingPong")
        {
            t = t % 2f;
            if (t > 1f) t = 2f - t;
        }
        else if (t >= 1f)
        {
            Apply(1f);
            Destroy(this);
            return;
        }
        Apply(t);
    }

    private void Apply(float t)
    {
        Vector3 value = from + (to - from) * t;
        if (property == 0) transform.position = value;
        else if (property == 1) transform.localScale = value;
        else transform.localEulerAngles = value;
    }
}
