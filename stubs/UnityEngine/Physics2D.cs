/*
 * Stand-in for Unity's 2D physics. Each frame, in game time and in steps fine enough that a fast
 * ball can't pass through a wall, every simulated body on an active object falls and moves; then
 * its collider is tested against every other active collider in world space (a box in its own
 * turned and scaled frame). A pair that begins to touch sends OnTriggerEnter2D (when either is a
 * trigger) or OnCollisionEnter2D to the scripts of both objects, and a solid contact pushes the
 * body out and reflects its velocity along the contact's normal. A body's own collider is taken
 * as a circle; a body that isn't simulated touches nothing.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, this stub sends only the enter messages. Unity also sends OnCollisionStay2D,
    /// OnCollisionExit2D, OnTriggerStay2D and OnTriggerExit2D.
    /// </summary>
    public static class Physics2D
    {
        const float MaxStep = 0.004f;

        public static Vector2 gravity = new Vector2(0, -9.81f);

        internal static void Simulate(float deltaTime)
        {
            if (deltaTime <= 0)
            {
                return;
            }
            int steps = (int)Math.Ceiling(deltaTime / MaxStep);
            foreach (Rigidbody2D body in Engine.bodies.ToArray())
            {
                Collider2D own = body.GetComponent<Collider2D>();
                for (int i = 0; i < steps && body.Moves(); i++)
                {
                    Step(body, own, deltaTime / steps);
                }
                if (!body.Moves())
                {
                    body.touching.Clear();
                }
            }
        }

        static void Step(Rigidbody2D body, Collider2D own, float dt)
        {
            Transform t = body.transform;
            body.velocity = body.velocity + gravity * (body.gravityScale * dt);
            t.position = t.position + (Vector3)(body.velocity * dt);
            t.rotation = t.rotation * Quaternion.Euler(0, 0, body.angularVelocity * dt);

            if (own == null)
            {
                return;
            }
            HashSet<Collider2D> now = new HashSet<Collider2D>();
            List<Collider2D> entered = new List<Collider2D>();
            foreach (Collider2D other in Engine.colliders)
            {
                if (other.destroyed || !other.enabled || !other.gameObject.activeInHierarchy || IsPartOf(other.transform, t))
                {
                    continue;
                }
                Vector2 normal;
                float depth;
                if (!Touch(own, other, out normal, out depth))
                {
                    continue;
                }
                now.Add(other);
                if (!own.isTrigger && !other.isTrigger)
                {
                    t.position = t.position + (Vector3)(normal * depth);
                    float along = body.velocity.x * normal.x + body.velocity.y * normal.y;
                    if (along < 0)
                    {
                        // Every solid contact reflects the full velocity, with no friction and no
                        // loss of speed. Unity's default 2D physics material has no bounciness, so
                        // a body there would not bounce back.
                        body.velocity = body.velocity - normal * (2 * along);
                    }
                }
                if (!body.touching.Contains(other))
                {
                    entered.Add(other);
                }
            }
            body.touching = now;
            foreach (Collider2D other in entered)
            {
                if (!body.Moves())
                {
                    return;
                }
                if (own.isTrigger || other.isTrigger)
                {
                    Engine.Send(body.gameObject, "OnTriggerEnter2D", other);
                    Engine.Send(other.gameObject, "OnTriggerEnter2D", own);
                }
                else
                {
                    Engine.Send(body.gameObject, "OnCollisionEnter2D", new Collision2D(other.gameObject));
                    Engine.Send(other.gameObject, "OnCollisionEnter2D", new Collision2D(body.gameObject));
                }
            }
        }

        static bool IsPartOf(Transform t, Transform root)
        {
            for (; t != null; t = t.parent)
            {
                if (t == root)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Whether the body's circle touches other, with the normal that points from other to the
        /// body and how deep the two overlap.
        /// </summary>
        static bool Touch(Collider2D own, Collider2D other, out Vector2 normal, out float depth)
        {
            Vector2 center = own.transform.TransformPoint(own.offset);
            float radius = own.WorldRadius();
            Vector2 otherCenter = other.transform.TransformPoint(other.offset);
            BoxCollider2D box = other as BoxCollider2D;
            if (box == null)
            {
                Vector2 d = center - otherCenter;
                float distance = (float)Math.Sqrt(d.x * d.x + d.y * d.y);
                depth = radius + other.WorldRadius() - distance;
                normal = distance > 1e-6f ? d * (1 / distance) : new Vector2(0, 1);
                return depth > 0;
            }
            Vector3 scale = box.transform.lossyScale;
            float hx = box.size.x * Math.Abs(scale.x) / 2;
            float hy = box.size.y * Math.Abs(scale.y) / 2;
            Quaternion turn = box.transform.rotation;
            Vector3 p = Quaternion.Inverse(turn) * (Vector3)(center - otherCenter);
            Vector2 closest = new Vector2(Mathf.Clamp(p.x, -hx, hx), Mathf.Clamp(p.y, -hy, hy));
            Vector2 away = new Vector2(p.x - closest.x, p.y - closest.y);
            float gap = (float)Math.Sqrt(away.x * away.x + away.y * away.y);
            Vector2 local;
            if (gap > 1e-6f)
            {
                local = away * (1 / gap);
                depth = radius - gap;
            }
            else if (hx - Math.Abs(p.x) < hy - Math.Abs(p.y))
            {
                local = new Vector2(Math.Sign(p.x) >= 0 ? 1 : -1, 0);
                depth = radius + hx - Math.Abs(p.x);
            }
            else
            {
                local = new Vector2(0, Math.Sign(p.y) >= 0 ? 1 : -1);
                depth = radius + hy - Math.Abs(p.y);
            }
            normal = turn * (Vector3)local;
            return depth > 0;
        }
    }

    public class Rigidbody2D : Component
    {
        internal HashSet<Collider2D> touching = new HashSet<Collider2D>();

        public bool simulated = true;
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1f;

        internal bool Moves()
        {
            return simulated && !destroyed && gameObject.activeInHierarchy;
        }

        public void Sleep()
        {
            velocity = Vector2.zero;
            angularVelocity = 0;
        }

        /// <summary>
        /// Here this does nothing, since no body is ever put to sleep. In Unity it wakes a sleeping
        /// body.
        /// </summary>
        public void WakeUp()
        {
        }

        /// <summary>
        /// Spins the body: torque in degrees a second, taken at once.
        /// </summary>
        public void AddTorque(float torque)
        {
            angularVelocity += torque;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal virtual float WorldRadius()
        {
            return 0;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override float WorldRadius()
        {
            Vector3 scale = transform.lossyScale;
            return radius * Math.Max(Math.Abs(scale.x), Math.Abs(scale.y));
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override float WorldRadius()
        {
            Vector3 scale = transform.lossyScale;
            // A box on a moving body is taken as the circle through its corners. It therefore
            // touches things near the middle of its sides that Unity's box would not.
            return (float)Math.Sqrt(Math.Pow(size.x * scale.x, 2) + Math.Pow(size.y * scale.y, 2)) / 2;
        }
    }

    public class Collision2D
    {
        public Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }
    }
}
