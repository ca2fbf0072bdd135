using PathologicalGames;
using UnityEngine;

/// <summary>
/// An in-level attack that a block, chest or boss takes its damage from, then removes.
/// </summary>
public class missile : MonoBehaviour
{
    public int dommage;

    public virtual void killIt()
    {
        PoolManager.Pools["objectPool"].Despawn(transform);
    }
}
