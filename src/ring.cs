/*
 * Runs a pooled ring effect: init snaps scale to 0 and alpha to 1, and fadeIn grows the ring to
 * scale 2 while fading it out over 1 s, then returns it to "objectPool".
 */
using UnityEngine;
using DG.Tweening;

public class ring : MonoBehaviour
{
    public SpriteRenderer RingSprite;
    // Use this for initialization

    public  virtual void Start()
    {
     
    }

    // Update is called once per frame
      public  virtual void Update()
    {
    
    }

    public  virtual void killIt()
    {
        PathologicalGames.PoolManager.Pools["objectPool"].Despawn(this.transform);
    }

   public  virtual void init()
    {
        this.transform.DOScale(0, 0);
        RingSprite.DOFade(1, 0);
    }

    public  virtual void fadeIn()
    {
        this.transform.DOScale(2, 1);
        // The ring is despawned only after the fade completes, so it is not returned to the pool
        // while still visible.
        RingSprite.DOFade(0, 1).OnComplete(killIt);
    }
}
