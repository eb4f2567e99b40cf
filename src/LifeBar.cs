/*
 * Shows lives as a row of preset icon objects, turning on the first N and spacing them 0.22 units
 * apart.
 */
using System.Collections.Generic;
using UnityEngine;

public class LifeBar : MonoBehaviour
{

    private Vector3 posTmp;

    public List<GameObject> children = new List<GameObject>();
    private int lifeNum = 3;

    void Start()
    {
        posTmp = new Vector3(0, 0, 0);
    }

    public void SetLifeNum(int life)
    {
        lifeNum = life;
        // Counts above the icon list are clamped to children.Count; 0 or less shows no icons.
        if (lifeNum > children.Count)
        {
            lifeNum = children.Count;
        }
        foreach (GameObject child in children)
        {
            child.SetActive(false);
        }
        for (int i = 0; i < lifeNum; i++)
        {
            // Three lives put icons at x 0, 0.22 and 0.44.
            posTmp.Set(i * 0.22f, 0, 0);
            children[i].transform.localPosition = posTmp;
            children[i].SetActive(true);
        }
    }
}
