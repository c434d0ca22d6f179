/*
 * Stand-in for the Unity engine's physics in its plainest form: bodies move by their velocity,
 * with gravity and drag, and boxes that overlap send trigger messages. No collision response.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { VelocityChange = 2 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true, isKinematic;
        public float drag;
        public void AddForce(float x, float y, float z, ForceMode mode) => velocity += new Vector3(x, y, z);
    }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = new Vector3(1f, 1f, 1f);
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static void IgnoreCollision(Collider a, Collider b)
        {
            ignored.Add((a, b));
            ignored.Add((b, a));
        }

        internal static void Clear()
        {
            ignored.Clear();
            touching.Clear();
        }

        static bool Live(Collider c) => c && c.enabled && c.gameObject.activeInHierarchy;

        internal static void Step(float dt)
        {
            var live = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();
            foreach (var body in live.OfType<Rigidbody>().Where(b => !b.isKinematic))
            {
                if (body.useGravity) body.velocity.y -= 9.81f * dt;
                body.transform.position += body.velocity * dt;
                body.velocity = body.velocity * Mathf.Clamp01(1f - body.drag * dt);
            }
            var boxes = live.OfType<BoxCollider>().Where(b => b.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if ((boxes[i].isTrigger || boxes[j].isTrigger) && boxes[i].gameObject != boxes[j].gameObject
                        && !ignored.Contains((boxes[i], boxes[j])) && Overlap(boxes[i], boxes[j]))
                        now.Add((boxes[i], boxes[j]));
            foreach (var pair in now) Tell(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in touching.Where(p => !now.Contains(p) && Live(p.Item1) && Live(p.Item2)).ToList())
                Tell(pair, "OnTriggerExit");
            touching = now;
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            // Boxes are compared along world axes at their set size; Unity also applies the
            // transform's rotation and scale to a box collider, which this stub ignores.
            Vector3 d = a.transform.position + a.center - (b.transform.position + b.center);
            return System.Math.Abs(d.x) * 2 < a.size.x + b.size.x && System.Math.Abs(d.y) * 2 < a.size.y + b.size.y
                && System.Math.Abs(d.z) * 2 < a.size.z + b.size.z;
        }

        // Both objects' scripts hear of it, each with the other's collider.
        static void Tell((Collider a, Collider b) pair, string message)
        {
            foreach (var m in pair.a.gameObject.components.OfType<MonoBehaviour>().ToList()) m.Send(message, pair.b);
            foreach (var m in pair.b.gameObject.components.OfType<MonoBehaviour>().ToList()) m.Send(message, pair.a);
        }
    }
}
