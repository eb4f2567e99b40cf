/*
 * Keeps map fragments in two groups and recycles them. A fragment leaving view is reparented to
 * the off-screen group. A random off-screen fragment is then placed one fragment length past the
 * furthest in-screen fragment and joined to the in-screen group.
 */
using UnityEngine;
public class MapManager : MonoBehaviour
{
    public GameObject inScreenGroup;
    public GameObject offScreenGroup;

    public float fragmentlenth = 12.8f;

    private int RandomOneFromOffScreen()
    {
        int count = offScreenGroup.transform.childCount;

        // Integer Range excludes the upper bound, giving 0 to count - 1; the group must hold a
        // child when this runs.
        return UnityEngine.Random.Range(0, count);
    }

    public void MoveMe2OffScreenGroup(Transform hide)
    {
        UnityEngine.Debug.Log("MoveMe2OffScreenGroup parent:" + hide.parent.gameObject);
        hide.parent = offScreenGroup.transform;
        UnityEngine.Debug.Log("after MoveMe2OffScreenGroup parent:" + hide.parent.gameObject);
    }

    public void RandomOneFromOffscreen2InScreen()
    {
        // The caller has just moved a fragment into the off-screen group, so it is not empty, and
        // that same fragment may be picked again.
        int selected = RandomOneFromOffScreen();

        GameObject becomeInScreen = offScreenGroup.transform.GetChild(selected).gameObject;
        if (becomeInScreen != null)
        {
            adjustPosition(becomeInScreen);
            becomeInScreen.transform.parent = inScreenGroup.transform;
        }
    }

    /// <summary>
    /// The scan starts at 0, so fragments at negative x never count; fragments at 0 and 12.8 put
    /// the new one at 25.6.
    /// </summary>
    private void adjustPosition(GameObject becomeInScreen)
    {
        float maxPosition = 0.0f;
        foreach (Transform ctf in inScreenGroup.transform)
        {
            if (ctf.localPosition.x > maxPosition)
            {

                maxPosition = ctf.localPosition.x;
            }
        }
        maxPosition += fragmentlenth;
        becomeInScreen.transform.localPosition = new Vector3(maxPosition, 0, 0);

        UnityEngine.Debug.Log("put :" + becomeInScreen.name + " at :" + maxPosition);
    }
}
