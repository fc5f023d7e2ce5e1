// Stand-in for Unity's physics and animation (UnityEngine): sphere colliders that rays can meet,
// and an Animator that keeps the bools it is given. No bodies move and nothing is animated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Component
    {
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
    }

    public class Collider : Component { }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>The nearest collider of an active object that the ray meets within maxDistance; one holding origin is skipped.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = maxDistance };
            Vector3 d = direction * (1 / direction.magnitude);
            foreach (SphereCollider s in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<SphereCollider>()))
            {
                Vector3 o = origin - (s.transform.position + s.center);
                float b = Vector3.Dot(o, d), c = Vector3.Dot(o, o) - s.radius * s.radius, disc = b * b - c;
                if (c <= 0 || disc < 0) continue;
                float t = -b - (float)Math.Sqrt(disc);
                if (t >= 0 && t <= hitInfo.distance)
                    hitInfo = new RaycastHit { collider = s, point = origin + d * t, distance = t };
            }
            return hitInfo.collider != null;
        }
    }
}
