using UnityEngine;

public class RedBreakAnimation : Platform
{

    public Transform hitSpwanSpritPrefab;
    public Transform randomThingPrefab;
    public bool isActive = true;

    
    private Transform s_transform;

    public override void DoAction(RaycastCollider collider, RaycastCharacterController character)
    {
        // Breaks only when the character hits from below; isActive can turn the brick off.
        if (isActive && collider.direction == CollisionDirection.below)
        {
            DoBreakAnimation();
        }
    }

    void DoBreakAnimation()
    {

        MasterAudio.PlaySound("up_brick");

        PathologicalGames.SpawnPool sharedSpwan = PathologicalGames.PoolManager.Pools["SpritPool"];

        Transform bxsp = sharedSpwan.Spawn(hitSpwanSpritPrefab);
        bxsp.position = transform.position;
        bxsp.GetComponent<BoxSpawn4Children>().doAnimation();

        // Stores the transform before despawning so the delayed spawn still knows where the brick
        // was.
        s_transform = base.transform;

        // The brick returns to the pool at once; the prop follows 0.2 seconds later through
        // Invoke.
        sharedSpwan.Despawn(base.transform);

        //handle rondom thing
        base.Invoke("handleSpwanRandomProp", .2f);
    }

    void handleSpwanRandomProp()
    { 
        PathologicalGames.SpawnPool sharedSpwan = PathologicalGames.PoolManager.Pools["SpritPool"];
        
        Transform spwanTran = sharedSpwan.Spawn(randomThingPrefab);
        spwanTran.position = s_transform.position;
        spwanTran.parent = s_transform.parent;

        tk2dSprite tk2DSprit = spwanTran.gameObject.GetComponent<tk2dSprite>();

        // The popup type comes from a RandomPopup on the parent, which must be present.
        RandomPopup redBoxRandomPopup = transform.parent.gameObject.GetComponent<RandomPopup>();
        if (redBoxRandomPopup.myPopupType == RandomPopup.popupType.none)
        {
            // no random thing 
            sharedSpwan.Despawn(spwanTran);
        }
        else
        {
            string spritName;
            // A type with no sprite name logs an error but still spawns the prop with its default
            // sprite.
            RandomPopup.s_type2spritname.TryGetValue(redBoxRandomPopup.myPopupType, out spritName);
            if (string.IsNullOrEmpty(spritName))
            {
                Debug.LogError("RandomPopup not found it's sprit");
            }
            else
            {
                int spId = tk2DSprit.GetSpriteIdByName(spritName);
                tk2DSprit.SetSprite(spId);
                CollectRandomProp spwanProp = spwanTran.gameObject.GetComponent<CollectRandomProp>();
                spwanProp.typeSetByCode = redBoxRandomPopup.myPopupType;
            }
        }

        // add jump animation
        spwanTran.gameObject.AddComponent<CoinsJump>();
    }
}
