// Stand-in for the Unity engine's physics: 2D bodies and circle colliders that the frame moves and
// meets, and 3D box colliders that Physics.Raycast meets.
using System;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force)
        {
            velocity += force;
        }
    }

    public class CircleCollider2D : Component
    {
        public float radius = 0.5f;
    }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public ContactPoint2D[] contacts;

        public Collision2D(GameObject other, Vector2 point)
        {
            gameObject = other;
            contacts = new[] { new ContactPoint2D { point = point } };
        }

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class BoxCollider : Component
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public static class Physics
    {
        /// <summary>
        /// Whether the ray meets the bounds of an active BoxCollider within maxDistance.
        /// </summary>
        public static bool Raycast(Ray ray, float maxDistance)
        {
            foreach (var box in Host.Live<BoxCollider>())
            {
                var min = box.transform.position + box.center - box.size / 2;
                var max = box.transform.position + box.center + box.size / 2;
                float near = 0;
                float far = maxDistance;
                var axes = new[] { (ray.origin.x, ray.direction.x, min.x, max.x), (ray.origin.y, ray.direction.y, min.y, max.y), (ray.origin.z, ray.direction.z, min.z, max.z) };
                foreach (var (origin, direction, low, high) in axes)
                {
                    if (Math.Abs(direction) < 1e-6f)
                    {
                        if (origin < low || origin > high)
                        {
                            far = -1;
                        }
                        continue;
                    }
                    float t1 = (low - origin) / direction;
                    float t2 = (high - origin) / direction;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
