/*
 * Drives one pooled ball: init hides it, makes it kinematic and sets its power from the current
 * ball strength. While the body is not kinematic, each frame pushes a force into the shared
 * VectorGrid, and collisions count bounces and play a sound chosen by tag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;
using DG.Tweening;

public class ballScript : MonoBehaviour
{
    public VectorGrid grid;
    public Color m_Color;
    public float m_Radius;
    public float m_ForceScale;
    public bool m_HasColor;
    public Rigidbody2D rigidBodyComponent;
    public SpriteRenderer ballSprite;
    public int ballPower;
    private Rigidbody2D RigidBody;

    public virtual void Start()
    {
        RigidBody = GetComponent<Rigidbody2D>();
        grid = StaticLocation.grid;
        rigidBodyComponent = GetComponent<Rigidbody2D>();
    }

    public virtual void fadeIn()
    {
        ballSprite.DOFade(1, 0);
    }

    public virtual IEnumerator killMe()
    {
        transform.parent = StaticLocation.poolerGameObject.transform;
        yield return new WaitForEndOfFrame();
        PoolManager.Pools["objectPool"].Despawn(transform);
    }

    /// <summary>
    /// Fetches the body itself, so it does not depend on Start having run. Power is strength plus
    /// 9, so strength 1 hits for 10.
    /// </summary>
    public virtual void init()
    {
        RigidBody = GetComponent<Rigidbody2D>();
        ballSprite.DOFade(0, 0);
        RigidBody.isKinematic = true;
        ballPower = StaticVariables.currentBallStreng + 9;
    }

    /// <summary>
    /// Stops the ball, counts it toward floorCollisionAmount and parks it at x 15000 instead of
    /// despawning it.
    /// </summary>
    public virtual void suckBySpiral()
    {
        RigidBody.isKinematic = true;
        RigidBody.velocity = new Vector2(0, 0);
        StaticVariables.floorCollisionAmount++;
        Vector3 position = gameObject.transform.position;
        position.x = 15000;
        gameObject.transform.position = position;
    }

    public virtual void Update()
    {
        if (!GetComponent<Rigidbody2D>().isKinematic) {
            grid.AddGridForce(transform.position, m_ForceScale, m_Radius, m_Color, m_HasColor);
        }
    }
    /// <summary>
    /// Every contact counts as a bounce, whatever the tag.
    /// </summary>
    public virtual void OnCollisionEnter2D(Collision2D collision)
    {
        StaticStats.ballBounce++;
        if (collision.gameObject.tag == "block") {
            StaticLocation.SoundManager.SFX_bounceBlock();
        }
        if (collision.gameObject.tag == "wallGame") {
            StaticLocation.SoundManager.SFX_bounceWall();
        }
    }
}
