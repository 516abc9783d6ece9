// A stand-in for the Unity engine, which cannot run here: the value types and maths the scripts use.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 up => new Vector2(0, 1);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return MathF.Sqrt((d.x * d.x) + (d.y * d.y) + (d.z * d.z));
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", this.x, this.y, this.z);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public static Color blue => new Color { b = 1, a = 1 };

        public static Color yellow => new Color { r = 1, g = 0.92f, b = 0.016f, a = 1 };

        public static Color grey => new Color { r = 0.5f, g = 0.5f, b = 0.5f, a = 1 };

        public static Color white => new Color { r = 1, g = 1, b = 1, a = 1 };
    }

    public struct Rect
    {
        public float width;
        public float height;
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction * (1 / Vector3.Distance(direction, new Vector3()));
        }

        public Vector3 GetPoint(float distance)
        {
            return this.origin + (this.direction * distance);
        }
    }

    public static class Mathf
    {
        public static float Sin(float f) => MathF.Sin(f);

        public static float Cos(float f) => MathF.Cos(f);
    }

    public static class Random
    {
        public static int RandomRange(int min, int max) => System.Random.Shared.Next(min, max);

        /// <summary>
        /// Never returns max in this stub, unlike Unity's float Random.Range, which includes max.
        /// </summary>
        public static float Range(float min, float max) => min + (System.Random.Shared.NextSingle() * (max - min));
    }
}
