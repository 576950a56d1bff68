// Stand-in for UnityEngine's 2D physics parts: Rigidbody2D (simulated flag, sleep state) and the colliders that the
// EngineLoop tests for overlap each frame (a box around the transform's position) to call OnTriggerEnter2D/Stay2D/Exit2D.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public bool simulated { get; set; } = true;
        // The overlap test runs every frame, so a body never sleeps.
        public bool IsSleeping() => false;
        public void WakeUp() { }
    }

    public class Collider2D : Behaviour
    {
        internal Vector2 offset;
        internal virtual Vector2 LocalSize => new Vector2(1f, 1f);

        internal Rect WorldBox()
        {
            var s = transform.lossyScale;
            var size = LocalSize;
            float w = System.Math.Abs(size.x * s.x), h = System.Math.Abs(size.y * s.y);
            var c = transform.position + (Vector3)new Vector2(offset.x * s.x, offset.y * s.y);
            return new Rect(c.x - w / 2f, c.y - h / 2f, w, h);
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);
        internal override Vector2 LocalSize => size;
    }
}
