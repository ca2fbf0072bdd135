/*
 * Fires a pooled cannonball from rootTransform and plays the "shoot" animation on each next-line
 * event, listening only between pool spawn and despawn.
 */
using UnityEngine;
using PathologicalGames;

public class BlockCanon : MonoBehaviour
{
    Transform canonBall;
    bool firstSpawn = false;
    public Transform rootTransform;
    public Animator anim;

    public virtual void fireIt()
    {
        canonBall = PoolManager.Pools["objectPool"].Spawn("canonBall");
        canonBall.position = rootTransform.position;
        firstSpawn = false;
    }

    public virtual void playanim()
    {
        anim.SetTrigger("shoot");
    }

    public virtual void OnEnable()
    {
        firstSpawn = true;
    }

    /// <summary>
    /// Paired with OnDespawned so a reused pooled instance never holds more than one playanim
    /// subscription.
    /// </summary>
    public virtual void OnSpawned()
    {
        EventManager.OnNextLine += playanim;
    }

    public virtual void OnDespawned()
    {
        EventManager.OnNextLine -= playanim;
    }
}
