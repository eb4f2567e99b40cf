/*
 * A hazard with three looks: a stone sprite, or the animated brazier and thorns. The type is set
 * directly or randomized by ObstacleVisibleListener, and the sprite is refreshed only once Start
 * has cached the tk2d components. A stone hit bounces the player up, plays the hit animation,
 * deals 2 damage and disarms the stone. Brazier and thorns deal 100 on every contact and stay
 * armed.
 */
using System;
using UnityEngine;

public class Obstacle : MonoBehaviour
{
    public enum ObstacleType
    {
        Stone,
        Brazier,
        Thorns
    }

    public ObstacleType mObstacleType;
    private tk2dSprite tk2dSp;
    private tk2dSpriteAnimator tk2dsa;

    private ObstacleType[] obstacleTypes = Enum.GetValues(typeof(ObstacleType)) as ObstacleType[];

    void Start()
    {
        tk2dSp = gameObject.GetComponent<tk2dSprite>();
        tk2dsa = gameObject.GetComponent<tk2dSpriteAnimator>();
        EnsureSprite();
    }

    public void SetObstacleType(ObstacleType type)
    {
        mObstacleType = type;
        EnsureSprite();
    }

    /// <summary>
    /// Shared by all obstacles and flipped on each random pick, so every other roll is mirrored:
    /// with 3 types a roll of 0 becomes 2, Thorns.
    /// </summary>
    public static bool randomMark = false;

    public void SetRandomObstacleType()
    {
        int random = UnityEngine.Random.Range(0, obstacleTypes.Length);
        if (randomMark) random = obstacleTypes.Length - random - 1;
        randomMark = !randomMark;
        mObstacleType = obstacleTypes[random];
        SetObstacleType(mObstacleType);
    }

    void EnsureSprite()
    {
        // Before Start the components are null, so a type set earlier is drawn when Start calls
        // this.
        if (tk2dSp == null || tk2dsa == null) return;
        tk2dsa.Stop();
        // With the animator stopped and not auto-playing, the stone keeps its static sprite.
        tk2dsa.playAutomatically = false;
        switch (mObstacleType)
        {
            case ObstacleType.Stone:
                tk2dSp.SetSprite("stone");
                break;
            case ObstacleType.Brazier:
                tk2dsa.Play("island_brazier");
                break;
            case ObstacleType.Thorns:
                tk2dsa.Play("Thorns");
                break;
        }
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


        MarioAnimator marioAnimator = GameCommonVar.findMario().GetComponent<MarioAnimator>();
        HitBox mhb = other.gameObject.GetComponent<HitBox>();
        switch (mObstacleType)
        {
            case ObstacleType.Stone:
                // The collider goes off first, so a stone hurts only once; this class never turns
                // it back on.
                collider.enabled = false;
                RaycastCharacterController rc = mhb.simplehealth.GetComponent<RaycastCharacterController>();
                if (rc != null)
                {
                    // Vertical speed is set to 10 while horizontal speed is kept, bouncing the
                    // player upward.
                    rc.Velocity = new Vector2(rc.Velocity.x, 10.0f);
                }
                marioAnimator.playHit();
                if (mhb != null)
                {
                    mhb.Damage(2);
                }
                break;
            case ObstacleType.Brazier:
            case ObstacleType.Thorns:
                if (mhb != null)
                {
                    mhb.Damage(100);
                }
                break;
        }

    }
}
