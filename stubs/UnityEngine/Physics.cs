// A stand-in for the Unity engine, which cannot run here: the camera, ray casts against sphere colliders, and 2D bodies.
using System;
using System.Linq;

namespace UnityEngine
{
    // Perspective, looking along +z, 60 degrees of vertical view on 1920 x 1080 pixels.
    public class Camera : Behaviour
    {
        private const float Width = 1920;
        private const float Height = 1080;
        private static readonly float Slope = MathF.Tan(MathF.PI / 6);

        /// <summary>
        /// Picks the first active camera, unlike Unity, which picks the enabled camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main => Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Ray ScreenPointToRay(Vector3 position)
        {
            var scale = Slope / (Height / 2);
            // Screen size and field of view are fixed here, unlike Unity, which uses the real
            // screen and the camera's settings.
            return new Ray(this.transform.position, new Vector3((position.x - (Width / 2)) * scale, (position.y - (Height / 2)) * scale, 1));
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var d = position - this.transform.position;
            var scale = (Height / 2) / (Slope * d.z);
            return new Vector3((Width / 2) + (d.x * scale), (Height / 2) + (d.y * scale), d.z);
        }
    }

    public class Collider : Component
    {
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public static class Physics
    {
        /// <summary>
        /// Only sphere colliders can be hit here, with no distance or layer limit, unlike Unity's
        /// Physics.Raycast.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            var nearest = float.MaxValue;
            foreach (var sphere in Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<SphereCollider>()).Where(s => s != null))
            {
                var toOrigin = ray.origin - sphere.transform.position;
                var b = Dot(toOrigin, ray.direction);
                var discriminant = (b * b) - Dot(toOrigin, toOrigin) + (sphere.radius * sphere.radius);
                if (discriminant < 0)
                {
                    continue;
                }
                var t = -b - MathF.Sqrt(discriminant);
                t = t >= 0 ? t : -b + MathF.Sqrt(discriminant);
                if (t >= 0 && t < nearest)
                {
                    nearest = t;
                    hitInfo = new RaycastHit { collider = sphere, point = ray.GetPoint(t) };
                }
            }
            return hitInfo.collider != null;
        }

        private static float Dot(Vector3 a, Vector3 b) => (a.x * b.x) + (a.y * b.y) + (a.z * b.z);
    }

    public enum RigidbodyConstraints2D
    {
        None,
        FreezeAll,
    }

    public enum ForceMode2D
    {
        Impulse,
    }

    // Mass 1, under gravity (0, -9.81) unless frozen.
    public class Rigidbody2D : Component
    {
        public RigidbodyConstraints2D constraints;

        public Vector2 velocity;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            this.velocity = this.velocity + force;
        }

        internal void Simulate(float step)
        {
            if (this.constraints != RigidbodyConstraints2D.FreezeAll)
            {
                this.velocity = this.velocity + (new Vector2(0, -9.81f) * step);
                this.transform.position = this.transform.position + new Vector3(this.velocity.x * step, this.velocity.y * step);
            }
        }
    }
}
