// Stand-in for the Unity engine: layers, box colliders, 2D raycasts, OverlapCircle and collision
// messages. Own code written from the game's callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct LayerMask
    {
        static List<string> names;

        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };

        /// <summary>
        /// Reads the layer names from ProjectSettings/TagManager.asset beside the build output; -1
        /// for a name that is not there.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            // Unity knows its layers without any file. This stub reads the file once, caches the
            // names and throws if the file is missing. A blank "-" entry stays as an empty name,
            // so list positions match layer numbers.
            if (names == null)
            {
                names = new List<string>();
                bool inLayers = false;
                foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset")))
                {
                    if (line.Trim() == "layers:")
                    {
                        inLayers = true;
                    }
                    else if (inLayers && line.TrimStart().StartsWith("-"))
                    {
                        names.Add(line.Trim().Substring(1).Trim());
                    }
                    else
                    {
                        inLayers = false;
                    }
                }
            }
            return string.IsNullOrEmpty(layerName) ? -1 : names.IndexOf(layerName);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    /// <summary>
    /// A box centred on its object, 1 x 1 unless sized.
    /// </summary>
    public class BoxCollider2D : Collider2D
    {
        /// <summary>
        /// There is no offset, and the box ignores scale and rotation, unlike Unity's
        /// BoxCollider2D.
        /// </summary>
        public Vector2 size = new Vector2(1, 1);

        internal bool Contains(Vector2 p)
        {
            Vector3 c = transform.position;
            return Math.Abs(p.x - c.x) <= size.x / 2 && Math.Abs(p.y - c.y) <= size.y / 2;
        }
    }

    /// <summary>
    /// Marks a moving body: collisions are reported when one of the two objects has one.
    /// </summary>
    public class Rigidbody2D : Component
    {
    }

    /// <summary>
    /// Unity's hit also carries point, normal and fraction and converts to bool. Here a miss is
    /// just a hit with a null collider.
    /// </summary>
    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public float distance { get; internal set; }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        static List<BoxCollider2D> Colliders(int layerMask)
        {
            List<BoxCollider2D> found = new List<BoxCollider2D>();
            foreach (GameObject g in Engine.objects)
            {
                if (!g.destroyed && g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0)
                {
                    found.AddRange(g.components.OfType<BoxCollider2D>().Where(c => c.enabled));
                }
            }
            return found;
        }

        /// <summary>
        /// Where the ray first meets the box within distance; a ray that starts inside meets it at
        /// 0, and a ray with no direction meets only the boxes that hold its origin.
        /// </summary>
        static float? Meet(BoxCollider2D box, Vector2 origin, Vector2 direction, float distance)
        {
            if (direction.magnitude < 1e-5f)
            {
                return box.Contains(origin) ? 0 : (float?)null;
            }
            Vector2 d = direction.normalized;
            Vector3 c = box.transform.position;
            float near = 0;
            float far = distance;
            float[] o = { origin.x, origin.y };
            float[] dir = { d.x, d.y };
            float[] low = { c.x - box.size.x / 2, c.y - box.size.y / 2 };
            float[] high = { c.x + box.size.x / 2, c.y + box.size.y / 2 };
            for (int i = 0; i < 2; i++)
            {
                if (Math.Abs(dir[i]) < 1e-6f)
                {
                    if (o[i] < low[i] || o[i] > high[i])
                    {
                        return null;
                    }
                    continue;
                }
                float t1 = (low[i] - o[i]) / dir[i];
                float t2 = (high[i] - o[i]) / dir[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : (float?)null;
        }

        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            List<RaycastHit2D> hits = new List<RaycastHit2D>();
            foreach (BoxCollider2D box in Colliders(layerMask))
            {
                float? t = Meet(box, origin, direction, distance);
                if (t != null)
                {
                    hits.Add(new RaycastHit2D { collider = box, distance = t.Value });
                }
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D[] hits = RaycastAll(origin, direction, distance, layerMask);
            return hits.Length > 0 ? hits[0] : new RaycastHit2D();
        }

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            foreach (BoxCollider2D box in Colliders(layerMask))
            {
                Vector3 c = box.transform.position;
                float dx = Math.Max(Math.Abs(point.x - c.x) - box.size.x / 2, 0);
                float dy = Math.Max(Math.Abs(point.y - c.y) - box.size.y / 2, 0);
                if (dx * dx + dy * dy <= radius * radius)
                {
                    return box;
                }
            }
            return null;
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 p = a.transform.position;
            Vector3 q = b.transform.position;
            return Math.Abs(p.x - q.x) < (a.size.x + b.size.x) / 2 - 1e-4f && Math.Abs(p.y - q.y) < (a.size.y + b.size.y) / 2 - 1e-4f;
        }

        /// <summary>
        /// The physics step: two solid boxes that begin to overlap, one of them on an object with a
        /// Rigidbody2D, send OnCollisionEnter2D to both objects.
        /// </summary>
        internal static void Simulate()
        {
            // Boxes are never pushed apart, and no OnCollisionStay2D, OnCollisionExit2D or trigger
            // messages are sent, unlike in Unity's physics.
            List<BoxCollider2D> solid = Colliders(-1).Where(c => !c.isTrigger).ToList();
            HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < solid.Count; i++)
            {
                for (int j = i + 1; j < solid.Count; j++)
                {
                    BoxCollider2D a = solid[i];
                    BoxCollider2D b = solid[j];
                    if (a.gameObject != b.gameObject && (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null) && Overlap(a, b))
                    {
                        now.Add((a, b));
                        if (!touching.Contains((a, b)))
                        {
                            Report(a, b);
                            Report(b, a);
                        }
                    }
                }
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Report(BoxCollider2D to, BoxCollider2D other)
        {
            Collision2D collision = new Collision2D { gameObject = other.gameObject };
            foreach (Component c in to.gameObject.components.ToArray())
            {
                // Unity also sends collision messages to disabled scripts; this stub skips them.
                if (c is MonoBehaviour b && b.enabled)
                {
                    Engine.Send(b, "OnCollisionEnter2D", collision);
                }
            }
        }
    }
}
