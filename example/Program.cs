/*
 * Drives the level from text commands read one per line from standard input, until the input ends.
 * Start registers Level1.Build under "level1", reports the Android platform, loads the level and
 * runs one frame. Execute splits each line into words and checks the word count. It then finds the
 * named object, acts on it and advances one frame. Commands that fail print a line starting with
 * "? " and do not advance the engine.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the engine's part: loads level1 as an Android player and carries out host commands, one a
/// line, each input taking one frame.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Execute(line);
        }
    }

    public static void Start()
    {
        Engine.RegisterLevel("level1", Level1.Build);
        Application.platform = RuntimePlatform.Android;
        Engine.LoadLevel("level1");
        Engine.Frame();
    }

    public static void Execute(string line)
    {
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // enter and bump need three words, back one, and every other command two. Unknown commands
        // also need two, and are reported only at the switch.
        int needed = words[0] == "enter" || words[0] == "bump" ? 3 : words[0] == "back" ? 1 : 2;
        if (words.Length < needed)
        {
            Console.WriteLine("? " + line + ": missing a word");
            return;
        }
        // The object is the last word, but for bump, and takes the rest of the line, as in "Main Camera".
        string last = words[0] == "bump" ? words[1] : string.Join(" ", words, needed - 1, words.Length - needed + 1);
        GameObject target = null;
        // wait takes a number of seconds, not an object.
        if (needed > 1 && words[0] != "wait")
        {
            target = GameObject.Find(last);
            // GameObject.Find sees only active objects. look alone falls back to Engine.FindAny,
            // so it can still report an object that is switched off.
            if (target == null && words[0] == "look") target = Engine.FindAny(last);
            if (target == null)
            {
                Console.WriteLine("? " + line + ": no active object " + last);
                return;
            }
        }
        switch (words[0])
        {
            case "wait":
                // The invariant culture makes "0.5" parse the same way under any system locale.
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                return;
            case "back":
                // wait, back and look return before the closing Engine.Frame; wait and back
                // advance time on their own.
                Engine.HoldKey(KeyCode.Escape);
                return;
            case "look":
                Look(target);
                return;
            case "click":
                tk2dButton button = target.GetComponent<tk2dButton>();
                if (button == null)
                {
                    Console.WriteLine("? " + line + ": not a button");
                    return;
                }
                // The message goes straight to the button's target, without any touch input.
                button.targetObject.SendMessage(button.messageName);
                break;
            case "enter":
                // words[1] names the object that enters; the target receives OnTriggerEnter with
                // its collider. For example, "enter HitBox AxeChecker" sends the hit box's
                // collider to AxeChecker.
                GameObject other = GameObject.Find(words[1]);
                Collider entering = other == null ? null : other.GetComponent<Collider>();
                if (entering == null)
                {
                    Console.WriteLine("? " + line + ": no active collider " + words[1]);
                    return;
                }
                target.SendMessage("OnTriggerEnter", entering);
                break;
            case "bump":
                CollisionDirection side;
                Platform platform = target.GetComponent<Platform>();
                // Enum.TryParse here matches case exactly, so only the lowercase names are
                // accepted.
                if (platform == null || !Enum.TryParse(words[2], out side))
                {
                    Console.WriteLine("? " + line + ": no platform or no side (above, below, left, right)");
                    return;
                }
                // The collider is new, with only its direction set, so distance stays 0. The
                // controller passed along is the one on GameManager.character.
                RaycastCollider feet = new RaycastCollider();
                feet.direction = side;
                platform.DoAction(feet, GameCommonVar.getGameManager().character.GetComponent<RaycastCharacterController>());
                break;
            case "offscreen":
                target.SendMessage("OnBecameInvisible");
                break;
            case "animend":
                target.SendMessage("OnAnimationEnd");
                break;
            default:
                Console.WriteLine("? " + line + ": unknown command");
                return;
        }
        Engine.Frame();
    }

    private static void Look(GameObject target)
    {
        // The position is the world position. The rotation is added only when the z angle is not
        // zero, rounded to whole degrees.
        string seen = target.name + ": " + (target.activeInHierarchy ? "active" : "inactive") + " at " + target.transform.position;
        if (target.transform.localEulerAngles.z != 0) seen += ", turned " + target.transform.localEulerAngles.z.ToString("0") + " degrees";
        tk2dSprite sprite = target.GetComponent<tk2dSprite>();
        if (sprite != null) seen += ", frame " + sprite.frame + " " + sprite.color;
        tk2dSpriteAnimator animator = target.GetComponent<tk2dSpriteAnimator>();
        if (animator != null) seen += ", clip " + animator.clip;
        tk2dTextMesh text = target.GetComponent<tk2dTextMesh>();
        if (text != null) seen += ", text " + text.text;
        Console.WriteLine(seen);
    }
}
