/*
 * Rerolls the contents of one map fragment each time it is recycled. RandomFruit turns on up to
 * MAX_FRUIT fruits. RandomEnemysAndObstacle turns on up to MAX_ENEMYS obstacles and enemies at
 * random x, with odds set by the game manager's score step. A static count of the previous
 * fragment's enemies gives a fragment with none a forced one when the previous had at most one and
 * its lists allow. At index 0, fragments named mapFragment1 or mapFragment2 get no enemies at all.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MapPooledRandom : MonoBehaviour
{

    public int MAX_ENEMYS = 1;
    public int MAX_FRUIT = 2;
    public float PADDING = 3.0f;
    public float fragmentLenth = 86.6f;

    public List<GameObject> mFruits = new List<GameObject>();
    public List<GameObject> mEnemys = new List<GameObject>();
    public List<GameObject> mObstacle = new List<GameObject>();

    private UnityEngine.Random mRandom = new UnityEngine.Random();
    public static int sLastEnemyNum;
    public static int sLastFruitNum = 0;

    public void RandomFruit(int fragmentIndex)
    {
        int fruitCount = 0;
        foreach (GameObject fruit in mFruits)
        {
            // Range(0, 10) > 3 passes for 4 to 9, a 60% chance per fruit, until MAX_FRUIT are on.
            if (fruitCount < MAX_FRUIT && UnityEngine.Random.Range(0, 10) > 3)
            {
                fruit.SetActive(true);
                fruitCount++;
            }
            else
            {
                fruit.SetActive(false);
            }
        }
        // Guarantees at least one fruit whenever the list has any.
        if (fruitCount == 0 && mFruits.Count > 0)
        {
            mFruits[0].SetActive(true);
            fruitCount++;
        }

        sLastFruitNum = fruitCount;
    }

    public void RandomEnemysAndObstacle(int fragmentIndex)
    {
        int enemyCount = 0;
        int score = GameCommonVar.getGameManager().getScoreOfCurrentLevel();
        int scoreStep = GameCommonVar.getGameManager().getScoreStep();
        bool startWithoutEnemy = (fragmentIndex == 0) && ("mapFragment1".Equals(gameObject.name) || "mapFragment2".Equals(gameObject.name));
        // MAX_ENEMYS only grows: step 2 makes it 2, step 3 or more makes it 3, and as a field it
        // stays raised for this fragment afterwards.
        if (scoreStep > 2)
        {
            MAX_ENEMYS = 3;
        }
        else if (scoreStep > 1)
        {
            MAX_ENEMYS = 2;
        }

        foreach (GameObject emn in mObstacle)
        {
            // Obstacles need a roll above 5 + scoreStep: at step 0 that is 6 to 9, 40%, and from
            // step 4 on none pass.
            if (!startWithoutEnemy && (enemyCount < MAX_ENEMYS) && UnityEngine.Random.Range(0, 10) > (5 + scoreStep))
            {
                emn.SetActive(true);
                Vector3 pos = emn.transform.localPosition;
                // x is drawn between PADDING and fragmentLenth while y and z are kept.
                pos.Set(UnityEngine.Random.Range(PADDING, fragmentLenth), emn.transform.localPosition.y, emn.transform.localPosition.z);
                emn.transform.localPosition = pos;
                enemyCount++;
            }
            else
            {
                emn.SetActive(false);
            }
        }


        // Even indices walk mEnemys from the end and odd ones from the start, so the two ends take
        // turns at the first chance under the shared cap.
        bool evenFragment = (fragmentIndex % 2) == 0;


        int listCount = mEnemys.Count;
        for (int i = 0; i < listCount; i++)
        {
            GameObject emn = null;
            if (evenFragment)
            {
                emn = mEnemys[listCount - i - 1];
            }
            else
            {
                emn = mEnemys[i];
            }
            // The enemy threshold 5 - scoreStep falls as the step rises: 40% at step 0, 60% at
            // step 2; obstacles already on count toward the same cap.
            if (!startWithoutEnemy && (enemyCount < MAX_ENEMYS) && UnityEngine.Random.Range(0, 10) > (5 - scoreStep))
            {
                emn.SetActive(true);
                Vector3 pos = emn.transform.localPosition;
                pos.Set(UnityEngine.Random.Range(PADDING, fragmentLenth), emn.transform.localPosition.y, emn.transform.localPosition.z);
                emn.transform.localPosition = pos;
                enemyCount++;
            }
            else
            {
                emn.SetActive(false);
            }
        }

        // If the previous fragment had at most one and this one has none, a score under 500 forces
        // the first obstacle, otherwise the enemy the loop visited last.
        if (!startWithoutEnemy && sLastEnemyNum <= 1 && enemyCount == 0)
        {
            if (score < 500)
            {
                if (mObstacle.Count > 0)
                {
                    GameObject emn = mObstacle[0];
                    emn.SetActive(true);
                    Vector3 pos = emn.transform.localPosition;
                    pos.Set(UnityEngine.Random.Range(PADDING, fragmentLenth), emn.transform.localPosition.y, emn.transform.localPosition.z);
                    emn.transform.localPosition = pos;
                    enemyCount++;
                }
            }
            else
            {
                if (mEnemys.Count > 0)
                {
                    GameObject emn = mEnemys[mEnemys.Count - 1];
                    if (evenFragment) emn = mEnemys[0];
                    emn.SetActive(true);
                    Vector3 pos = emn.transform.localPosition;
                    pos.Set(UnityEngine.Random.Range(PADDING, fragmentLenth), emn.transform.localPosition.y,
                        emn.transform.localPosition.z);
                    emn.transform.localPosition = pos;
                    enemyCount++;
                }
            }
        }
        // Kept for the next fragment's fallback check, including 0 for an opening fragment.
        sLastEnemyNum = enemyCount;
    }

}
