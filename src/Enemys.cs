/*
 * An enemy whose type picks the tk2d animation clip of the same name. Visibility listeners set or
 * randomize the type, and randomizing also re-arms this collider and its parent's collider. The
 * first HitBox contact disarms both colliders, so one spawn hurts only once, and passes 100 damage
 * to the player's HitBox.
 */
using UnityEngine;

public class Enemys : MonoBehaviour
{
    public enum EnemysType
    {
        Crow,
        Spider,
        Snails,
        Fox
    }

    public EnemysType mEnemysType;

    // Use this for initialization
    void Start()
    {
        // Applies the inspector type so the clip matches before any listener call.
        SetEnemysType(mEnemysType);
    }

    public void SetRandomEnemysType(EnemysType type)
    {
        // Range(0, 2) returns 0 or 1. Crow and Spider form one pair and Snails and Fox the other:
        // 1 gives the pair's first type and 0 the second, whichever member was passed.
        int random = UnityEngine.Random.Range(0, 2);
        switch (type)
        {
            case EnemysType.Crow:
            case EnemysType.Spider:
                if (random >= 1)
                {
                    mEnemysType = EnemysType.Crow;
                }
                else
                {
                    mEnemysType = EnemysType.Spider;
                }
                break;
            case EnemysType.Snails:
            case EnemysType.Fox:
                if (random >= 1)
                {
                    mEnemysType = EnemysType.Snails;
                }
                else
                {
                    mEnemysType = EnemysType.Fox;
                }
                break;
        }
        SetEnemysType(mEnemysType);
        // Re-arms both colliders that OnTriggerEnter turns off on a hit; the object needs a parent
        // with a collider.
        collider.enabled = true;
        transform.parent.collider.enabled = true;
    }

    public void SetEnemysType(EnemysType type)
    {
        mEnemysType = type;
        EnsureSprite();
    }

	
	private void EnsureSprite(){
        tk2dSpriteAnimator animator = gameObject.GetComponent<tk2dSpriteAnimator>();
        if (animator != null)
        {
            animator.Stop();
			// Clip names must equal the enum names, such as "Crow".
			animator.Play(mEnemysType.ToString());
        }
    }
	
	void OnTriggerEnter(Collider other){
		if (!(other.name.Equals("HitBox"))){
			return;
		}
		// Either collider being off means this enemy has already hit since its last randomize.
		if (!collider.enabled || !transform.parent.collider.enabled){
			return;
		}
		collider.enabled = false;
		transform.parent.collider.enabled = false;
		
		MarioAnimator marioAnimator = GameCommonVar.findMario().GetComponent<MarioAnimator>();
		
		HitBox mhb = other.gameObject.GetComponent<HitBox>();
		if (mhb != null) {
			mhb.Damage (100);
		}	
	}
}
