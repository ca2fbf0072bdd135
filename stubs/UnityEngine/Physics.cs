// Stand-in for Unity's 2D physics (UnityEngine.Physics2D, RaycastHit2D, Rigidbody2D, ForceMode2D, Collider2D,
// CircleCollider2D, Collider, Collision2D, ContactPoint2D). Nothing is simulated: bodies keep what they are given,
// casts hit nothing, and collisions are built and delivered by the host or a test.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        public static int velocityIterations = 8;
        public static List<(Collider2D, Collider2D)> ignoredPairs = new List<(Collider2D, Collider2D)>();

        public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction, float distance, int layerMask) => default;
        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2) => ignoredPairs.Add((collider1, collider2));
    }

    public struct RaycastHit2D
    {
        public Vector2 point;
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public enum ForceMode2D { Force }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity, gravityScale = 1f, mass = 1f;
        public bool isKinematic, useFullKinematicContacts;
        public Vector2 lastForce;

        // A kinematic body ignores forces, as in Unity. A force acts for one fixed step.
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            lastForce = force;
            if (!isKinematic) velocity += force * Time.fixedDeltaTime / mass;
        }
    }

    public class Collider2D : Behaviour { }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Collider : Behaviour { }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    // Built by the host or a test for the object being hit: the other object and the contact point.
    public class Collision2D
    {
        public GameObject gameObject { get; }
        public ContactPoint2D[] contacts { get; }
        public Collision2D(GameObject other, Vector2 point)
        {
            gameObject = other;
            contacts = new[] { new ContactPoint2D { point = point } };
        }
        public Collider2D collider => gameObject.GetComponent<Collider2D>();
        public Transform transform => gameObject.transform;
    }
}
