/*
 * On each 2D collision, every contact point is converted into this block's local space. Contacts
 * beyond a threshold on any side spawn a pooled wallCollision effect, shifted by the collider
 * radius and rotated to match that side. A contact near a corner can pass two checks and spawn two
 * effects.
 */
using UnityEngine;

public class VFX_blockCollision : MonoBehaviour {
    public float ColliderRadius;
    public Vector2 localePosition;
    public Vector2 positionGlobal;
    public    virtual void visualCollision(Vector2 position,int angle)
    {
        // Takes an instance from the "objectPool" pool and does not create a new one.
        Transform visual = PathologicalGames.PoolManager.Pools["objectPool"].Spawn("wallCollision");
        // Rotate adds angle degrees about z to the instance's current rotation.
        visual.Rotate(new Vector3(0, 0, angle));
        visual.position = new Vector3(position.x, position.y, visual.position.z);
        // Setting parent keeps the world position just assigned.
        visual.parent = StaticLocation.collisionContainer;
    }
    public VFX_blockCollision()
    {
        // Default radius; a value serialized in the inspector replaces it after construction.
        ColliderRadius = 0.12f;
    }

    public  virtual void OnCollisionEnter2D(Collision2D collision)
    {
        foreach (ContactPoint2D hit in collision.contacts)
        {

            localePosition = this.gameObject.transform.InverseTransformPoint(hit.point);

            //bas
            if (localePosition.x > 0.38f)
            {
                positionGlobal = hit.point;
                // Moves the effect inward by the radius. A hit at x 2.0 places it at 1.88.
                positionGlobal.x = hit.point.x - ColliderRadius;
                visualCollision(positionGlobal, -90);
            }

            //haut
            if (localePosition.x < -0.38f)
            {
                positionGlobal = hit.point;
                positionGlobal.x = hit.point.x + ColliderRadius;
                visualCollision(positionGlobal, 90);
            }

            //droit
            if (localePosition.y > 0.32f)
            {
                positionGlobal = hit.point;
                // This side uses an extra 0.1 offset, so a hit at y 1.0 places the effect at 0.78.
                positionGlobal.y = hit.point.y - ColliderRadius -0.1f;
                visualCollision(positionGlobal,0);
            }
            
            //gauche
            if (localePosition.y < -0.43f)
            {
                positionGlobal = hit.point;
                positionGlobal.y = hit.point.y + ColliderRadius;
                visualCollision(positionGlobal, 180);
            }

        }
    }
}
