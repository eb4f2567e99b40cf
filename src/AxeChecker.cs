/*
 * Returns any collider's object that enters this trigger to the shared "SpritPool" spawn pool.
 */
using UnityEngine;

public class AxeChecker : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        var spawnPool = PathologicalGames.PoolManager.Pools["SpritPool"];
        spawnPool.Despawn(other.transform);
    }
}
