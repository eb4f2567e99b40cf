/*
 * Makes a platform that breaks when the character hits it from below while isActive is set. It
 * plays a sound, spawns a break effect from the "SpritPool" pool at its position and despawns
 * itself. After 0.2 seconds it spawns a prop at the brick's position, whose sprite and type come
 * from the parent's RandomPopup. A type of none despawns the prop again, and either way the prop
 * gets a CoinsJump.
 */
using UnityEngine;

public class RedBreakAnimation : Platform
{

    public Transform hitSpwanSpritPrefab;
    public Transform randomThingPrefab;
    public bool isActive = true;

    
    private Transform brickTransform;

    public override void DoAction(RaycastCollider collider, RaycastCharacterController character)
    {
        if (isActive && collider.direction == CollisionDirection.below)
        {
            DoBreakAnimation();
        }
    }

    void DoBreakAnimation()
    {

        MasterAudio.PlaySound("up_brick");

        PathologicalGames.SpawnPool sharedSpawn = PathologicalGames.PoolManager.Pools["SpritPool"];

        Transform boxSpawn = sharedSpawn.Spawn(hitSpwanSpritPrefab);
        boxSpawn.position = transform.position;
        boxSpawn.GetComponent<BoxSpawn4Children>().doAnimation();

        // Kept for the delayed handleSpawnRandomProp call, which places the prop at this position
        // and under this parent.
        brickTransform = transform;

        sharedSpawn.Despawn(transform);

        //handle random thing
        Invoke("handleSpawnRandomProp", .2f);
    }

    void handleSpawnRandomProp()
    { 
        PathologicalGames.SpawnPool sharedSpawn = PathologicalGames.PoolManager.Pools["SpritPool"];
        
        Transform spawnTran = sharedSpawn.Spawn(randomThingPrefab);
        spawnTran.position = brickTransform.position;
        spawnTran.parent = brickTransform.parent;

        tk2dSprite tk2DSprit = spawnTran.gameObject.GetComponent<tk2dSprite>();

        // The parent must carry a RandomPopup, or this dereference fails.
        RandomPopup redBoxRandomPopup = transform.parent.gameObject.GetComponent<RandomPopup>();
        if (redBoxRandomPopup.myPopupType == RandomPopup.popupType.none)
        {
            // no random thing 
            sharedSpawn.Despawn(spawnTran);
        }
        else
        {
            string spritName;
            // When the type has no entry, spritName stays null, so the error is logged and the
            // prop keeps its prefab sprite and type.
            RandomPopup.s_type2spritname.TryGetValue(redBoxRandomPopup.myPopupType, out spritName);
            if (string.IsNullOrEmpty(spritName))
            {
                Debug.LogError("RandomPopup not found it's sprit");
            }
            else
            {
                int spId = tk2DSprit.GetSpriteIdByName(spritName);
                tk2DSprit.SetSprite(spId);
                CollectRandomProp spawnProp = spawnTran.gameObject.GetComponent<CollectRandomProp>();
                spawnProp.typeSetByCode = redBoxRandomPopup.myPopupType;
            }
        }

        // add jump animation
        spawnTran.gameObject.AddComponent<CoinsJump>();
    }
}
