// Stand-in for Unity's built-in components and physics that the scripts call: Camera, AudioSource,
// AudioClip, GUITexture, CanvasGroup, and box colliders with Rigidbody, Physics.Raycast and
// RaycastHit. Values only: no sound, no drawing, no forces.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Plays nothing in this stub, unlike Unity, which plays the clip once.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) { }
    }

    public class GUITexture : Behaviour
    {
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public enum RigidbodyConstraints { None, FreezeAll }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Both fields are only stored here and no forces run, unlike Unity, where a Rigidbody
        /// falls and moves under physics.
        /// </summary>
        public bool isKinematic;
        public RigidbodyConstraints constraints;
    }

    /// <summary>A box of size centred on transform.position + center.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>
        /// These bounds ignore rotation and scale, unlike Unity's BoxCollider, which turns and
        /// scales its box with the transform.
        /// </summary>
        internal Vector3 Min => transform.position + center - size / 2;
        internal Vector3 Max => transform.position + center + size / 2;

        internal bool Overlaps(Collider other)
        {
            Vector3 min = Min, max = Max, otherMin = other.Min, otherMax = other.Max;
            for (int i = 0; i < 3; i++)
            {
                if (max[i] <= otherMin[i] || otherMax[i] <= min[i])
                {
                    return false;
                }
            }
            return true;
        }
    }

    public class Collision
    {
        public Collider collider;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public static class Physics
    {
        internal static IEnumerable<Collider> Live() =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Collider>().Where(c => c.enabled);

        /// <summary>The nearest box the ray meets, leaving out the boxes that hold its origin.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            hit = default;
            float best = float.MaxValue;
            foreach (Collider c in Live())
            {
                Vector3 min = c.Min, max = c.Max;
                float near = 0, far = float.MaxValue;
                bool inside = true;
                for (int i = 0; i < 3; i++)
                {
                    inside &= origin[i] >= min[i] && origin[i] <= max[i];
                    if (direction[i] == 0)
                    {
                        far = origin[i] < min[i] || origin[i] > max[i] ? -1 : far;
                        continue;
                    }
                    float t1 = (min[i] - origin[i]) / direction[i], t2 = (max[i] - origin[i]) / direction[i];
                    near = System.Math.Max(near, System.Math.Min(t1, t2));
                    far = System.Math.Min(far, System.Math.Max(t1, t2));
                }
                if (!inside && near <= far && near < best)
                {
                    best = near;
                    hit.collider = c;
                    hit.point = origin + direction * near;
                }
            }
            return hit.collider != null;
        }
    }
}
