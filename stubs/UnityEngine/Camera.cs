// Stand-in for UnityEngine.Camera: Camera.main is the first camera tagged MainCamera; a fixed orthographic view
// 7.2 x 12.8 world units centred on the camera (720x1280 screen, 100 pixels a unit).
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        const float HalfW = 3.6f, HalfH = 6.4f;

        public static Camera main
        {
            get
            {
                foreach (var g in EngineLoop.objects)
                    if (!g.destroyed && g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x - 0.5f) * 2f * HalfW, c.y + (p.y - 0.5f) * 2f * HalfH, c.z + p.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3((p.x - c.x) / (2f * HalfW) + 0.5f, (p.y - c.y) / (2f * HalfH) + 0.5f, p.z - c.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var v = WorldToViewportPoint(p);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p) => ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, p.z));
    }
}
