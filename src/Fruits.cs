/*
 * A collectable fruit drawn as a tk2d sprite named after its type. On HitBox contact it notifies
 * the parent EnableInScreenSprit, hides the parent, and returns the fruit to "SpritPool". It then
 * adds a fruit and a life through the health UI, adds 50 or 100 points and spawns a flying score.
 * A random type is picked only once per spawn: the first pick clears enableRandom, and
 * PoolManager's OnDespawned callback sets it again.
 */
using System;
using UnityEngine;

public class Fruits : MonoBehaviour
{
    public enum FruitsType
    {
        Apple,
        Banana,
        Pineapple,
        Watermelon,
        Strawberry,
        Grape
    }

    public FruitsType mFruitsType;

    public Transform flySorce;

    private tk2dSprite mTk2dSprite;

    private IslandHealthyUI healthyUI;

    private bool enableRandom = true;

    /// <summary>
    /// Every enum value in declaration order, used as the table for random picks.
    /// </summary>
    private FruitsType[] fruitsTypes = Enum.GetValues(typeof(FruitsType)) as FruitsType[];

    // Use this for initialization
    void Start()
    {
        mTk2dSprite = transform.GetComponent<tk2dSprite>();
        // The health bar is cast, so it must be an IslandHealthyUI.
        healthyUI = (IslandHealthyUI)GameCommonVar.getCharacterHealth().healthBar;
        setFruitsType(mFruitsType);
    }

    public void setFruitsType(FruitsType type)
    {
        mFruitsType = type;
        // Before Start caches the sprite only the field changes; Start then draws whatever type is
        // stored.
        if (mTk2dSprite != null)
        {
            mTk2dSprite.SetSprite(mFruitsType.ToString());
            mTk2dSprite.MakePixelPerfect();
        }
    }

    public void OnDespawned()
    {
        enableRandom = true;
    }

    /// <summary>
    /// Shared by all fruits and flipped on each random pick, so every other roll is mirrored: with
    /// 6 types a roll of 1 becomes 6 - 1 - 1 = 4, Strawberry.
    /// </summary>
    public static bool randomMark = false;

    public void setRandomFruitsType()
    {
        if (!enableRandom) return;
        enableRandom = false;
        int random = UnityEngine.Random.Range(0, fruitsTypes.Length);
        if (randomMark) random = fruitsTypes.Length - random - 1;
        randomMark = !randomMark;
        mFruitsType = fruitsTypes[random];
        setFruitsType(mFruitsType);
    }

    private int getScore(FruitsType type)
    {
        int score = 50;

        // Watermelon and Grape give 100 points; every other type gives 50.
        switch (type)
        {
            case FruitsType.Apple:
            case FruitsType.Banana:
            case FruitsType.Pineapple:
            case FruitsType.Strawberry:
                score = 50;
                break;
            case FruitsType.Watermelon:
            case FruitsType.Grape:
                score = 100;
                break;
        }

        return score;
    }

    void OnTriggerEnter(Collider other)
    {
        if (!(other.name.Equals("HitBox")))
        {
            return;
        }
        if (!collider.enabled)
        {
            return;
        }

        if (transform.parent != null)
        {
            EnableInScreenSprit enableInScreenSprit = transform.parent.GetComponent<EnableInScreenSprit>();
            if (enableInScreenSprit != null)
            {
                enableInScreenSprit.notifyChildDespawn();
            }
        }

        transform.parent.gameObject.SetActive(false);
        var spawnPool = PathologicalGames.PoolManager.Pools["SpritPool"];
        spawnPool.Despawn(transform);

        // Each fruit raises the counter by one and restores one life, capped at maxHealth by
        // IslandHealthy.addALife.
        healthyUI.AddAFruit();
        GameCommonVar.getGameManager().AddScore(getScore(mFruitsType));
        startFlyAnimation();
    }


    private void startFlyAnimation()
    {
        var spawnPool = PathologicalGames.PoolManager.Pools["SpritPool"];
        Transform tf = spawnPool.Spawn(flySorce);
        // The fruit's holder is hidden once it is eaten, so the flying score goes beside it.
        tf.parent = transform.parent.parent;
        tf.position = transform.position;
    }
}
