// Stand-in for UnityEngine.SpriteRenderer and MeshRenderer: keep sprite, colour, flip, order and enabled; draw nothing.
namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public int sortingOrder { get; set; }
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        // A sprite is taken as 1x1 world unit, scaled by the transform.
        public Bounds bounds { get { var s = transform.lossyScale; return new Bounds(transform.position, new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), 0f)); } }
    }

    public class MeshRenderer : Component
    {
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
    }
}
