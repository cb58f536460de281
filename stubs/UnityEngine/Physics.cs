// Stand-in for Unity's camera, colliders and physics raycasts: an orthographic camera maps screen
// points to the world, and RaycastAll returns the active box colliders under a ray along +z.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            // Picks the first enabled camera on an active object, unlike Unity's Camera.main,
            // which picks the first enabled camera tagged MainCamera.
            get { return Host.Live<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.activeInHierarchy); }
        }

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            float unitsPerPixel = orthographicSize / (Screen.height / 2f);
            Vector3 p = transform.position;
            return new Vector3(p.x + (point.x - Screen.width / 2f) * unitsPerPixel, p.y + (point.y - Screen.height / 2f) * unitsPerPixel, p.z + point.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float pixelsPerUnit = (Screen.height / 2f) / orthographicSize;
            Vector3 p = transform.position;
            return new Vector3(Screen.width / 2f + (position.x - p.x) * pixelsPerUnit, Screen.height / 2f + (position.y - p.y) * pixelsPerUnit, position.z - p.z);
        }

        public Ray ScreenPointToRay(Vector3 point)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(point.x, point.y, 0)), Vector3.forward);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class BoxCollider2D : Collider
    {
        public Vector2 offset;
    }

    public struct RaycastHit
    {
        public Transform transform { get; internal set; }
    }

    public static class Physics
    {
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (BoxCollider box in Host.Live<BoxCollider>())
            {
                if (!box.enabled || !box.gameObject.activeInHierarchy) continue;
                Vector3 scale = box.transform.localScale;
                Vector3 c = box.transform.position + new Vector3(box.center.x * scale.x, box.center.y * scale.y, box.center.z * scale.z);
                float halfX = Mathf.Abs(box.size.x * scale.x) / 2, halfY = Mathf.Abs(box.size.y * scale.y) / 2;
                // Ignores the box's rotation and depth: a hit needs the ray origin inside the
                // scaled x-y extent and the box centre ahead within maxDistance, unlike Unity,
                // which tests the ray against the whole rotated box.
                if (Mathf.Abs(ray.origin.x - c.x) <= halfX && Mathf.Abs(ray.origin.y - c.y) <= halfY && c.z >= ray.origin.z && c.z - ray.origin.z <= maxDistance)
                    hits.Add(new RaycastHit { transform = box.transform });
            }
            return hits.ToArray();
        }
    }
}
