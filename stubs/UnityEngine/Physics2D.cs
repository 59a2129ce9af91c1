// Stand-in for the Unity engine: 2D bodies, colliders and joints. There is no physics simulation:
// the host hands contacts in with SendMessage. Not Unity's code.
namespace UnityEngine
{
    public enum RigidbodyType2D
    {
        Dynamic,
        Kinematic,
        Static
    }

    public enum RigidbodyConstraints2D
    {
        None,
        FreezePositionX
    }

    public class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType;
        public Vector2 velocity;
        public RigidbodyConstraints2D constraints;

        // Mass 1: the force of one fixed step goes into the velocity of a Dynamic body only.
        public void AddForce(Vector2 force)
        {
            // Applied at once here, not on Unity's next physics step.
            if (bodyType == RigidbodyType2D.Dynamic)
            {
                velocity = velocity + force * Time.fixedDeltaTime;
            }
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Joint2D : Behaviour
    {
    }

    public class SpringJoint2D : Joint2D
    {
    }

    public class HingeJoint2D : Joint2D
    {
    }
}
