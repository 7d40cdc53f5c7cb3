// Stand-in for UnityEngine's 2D (and the little 3D) physics: bodies, colliders and joints keep the
// values the scripts set; nothing is simulated. Contacts are delivered by Host.
namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public enum ForceMode2D { Force, Impulse }
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezePosition = 3, FreezeAll = 7 }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity, mass = 1f, gravityScale = 1f, drag, angularDrag;
        public RigidbodyType2D bodyType;
        public RigidbodyConstraints2D constraints;
        public bool isKinematic { get => bodyType == RigidbodyType2D.Kinematic; set => bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
        /// <summary>A force acts for one fixed step; an impulse at once.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (bodyType != RigidbodyType2D.Dynamic || mass <= 0) return;
            // The velocity changes at once by force / mass × fixedDeltaTime for a force, or by
            // force / mass for an impulse; drag and gravityScale play no part here, while Unity's
            // simulation step applies them as well.
            velocity += force / mass * (mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1f);
        }
    }

    public enum ForceMode { Force, Impulse }
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool isKinematic;
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (!isKinematic) velocity += force / mass * (mode == ForceMode.Force ? Time.fixedDeltaTime : 1f);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        /// <summary>True between the host's Enter and Exit contacts of the two objects.</summary>
        public bool IsTouching(Collider2D other) => other && Host.touching.Contains((gameObject, other.gameObject));
    }
    public class BoxCollider2D : Collider2D { public Vector2 size = Vector2.one, offset; }
    public class CircleCollider2D : Collider2D { public float radius = 0.5f; }
    public class PolygonCollider2D : Collider2D { }
    public class EdgeCollider2D : Collider2D { public Vector2[] points = new Vector2[0]; }

    public class Collision2D
    {
        public Collision2D(GameObject me, GameObject other)
        {
            gameObject = other;
            collider = other.GetComponent<Collider2D>();
            otherCollider = me.GetComponent<Collider2D>();
            rigidbody = other.GetComponent<Rigidbody2D>();
        }
        public GameObject gameObject { get; }
        public Collider2D collider { get; }
        public Collider2D otherCollider { get; }
        public Rigidbody2D rigidbody { get; }
    }
    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public struct JointMotor2D
    {
        public float motorSpeed, maxMotorTorque;
    }
    public class HingeJoint2D : Behaviour
    {
        public bool useMotor;
        public JointMotor2D motor;
    }
}
