// Stand-in for Unity's 2D physics: box colliders, overlap queries, layers and collision messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 size = Vector2.one;

        internal bool Overlaps(Vector2 center, Vector2 otherSize)
        {
            Vector2 p = transform.position;
            return Mathf.Abs(p.x - center.x) < (size.x + otherSize.x) / 2 && Mathf.Abs(p.y - center.y) < (size.y + otherSize.y) / 2;
        }

        internal bool Touches(Vector2 center, float radius)
        {
            Vector2 p = transform.position;
            float dx = Mathf.Abs(center.x - p.x) - size.x / 2;
            float dy = Mathf.Abs(center.y - p.y) - size.y / 2;
            dx = dx < 0 ? 0 : dx;
            dy = dy < 0 ? 0 : dy;
            return dx * dx + dy * dy <= radius * radius;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public static class Physics2D
    {
        /// <summary>
        /// The angle argument is ignored and every collider counts as an unrotated box in this
        /// stub, unlike Unity, which rotates the box by angle.
        /// </summary>
        public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle, int layerMask = -1)
        {
            return InMask(layerMask).FirstOrDefault(c => c.Overlaps(point, size));
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = -1)
        {
            return InMask(layerMask).Where(c => c.Touches(point, radius)).ToArray();
        }

        static IEnumerable<Collider2D> InMask(int layerMask)
        {
            return Object.FindObjectsOfType<Collider2D>().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0);
        }
    }

    public struct LayerMask
    {
        public static List<string> layerNames = new List<string> { "Default" };

        public int value;

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }

        public static int NameToLayer(string layerName)
        {
            return layerNames.IndexOf(layerName);
        }

        public static int GetMask(params string[] layers)
        {
            return layers.Select(NameToLayer).Where(i => i >= 0).Aggregate(0, (mask, i) => mask | 1 << i);
        }
    }
}
