// Stand-in for the 2D Toolkit (tk2d) asset: sprites, sprite animators, text meshes and buttons.
// Nothing is drawn: each new frame, clip and text is printed, one line each.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    /// <summary>The frame names of the sprite's collection, set by the scene.</summary>
    public List<string> collection = new List<string>();
    public int spriteId;
    public Color color = new Color(1, 1, 1, 1);

    public int GetSpriteIdByName(string frameName)
    {
        return collection.IndexOf(frameName);
    }

    public void SetSprite(string frameName)
    {
        int id = GetSpriteIdByName(frameName);
        if (id < 0)
        {
            Debug.LogError("tk2dSprite " + name + ": no frame " + frameName);
            return;
        }
        spriteId = id;
        Console.WriteLine("frame " + name + ": " + frameName);
    }

    public void SetSprite(int id)
    {
        SetSprite(collection[id]);
    }

    public string frame
    {
        get { return collection.Count > 0 ? collection[spriteId] : null; }
    }

    public void MakePixelPerfect()
    {
    }
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    public bool playAutomatically = true;
    public string clip;

    public void Play(string clipName)
    {
        clip = clipName;
        Console.WriteLine("clip " + name + ": " + clip);
    }

    public void Stop()
    {
        clip = null;
    }
}

public class tk2dTextMesh : MonoBehaviour
{
    private string mText = string.Empty;

    public string text
    {
        get { return mText; }
        set
        {
            mText = value;
            Console.WriteLine("text " + name + ": " + mText);
        }
    }
}

/// <summary>A button sends its method, named in the scene, to its target object when clicked.</summary>
public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName;
}
