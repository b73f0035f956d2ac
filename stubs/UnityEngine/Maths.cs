// Stand-in for the Unity engine: vectors, rotations, bounds and the number helpers that the scripts use.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Quaternion.Euler ignores its argument here and returns a default quaternion, unlike Unity,
    /// where it builds the rotation that those Euler angles describe.
    /// </summary>
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return a + t * (b - a);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(float d, Vector3 a) { return new Vector3(d * a.x, d * a.y, d * a.z); }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Quaternion
    {
        public static Quaternion Euler(Vector3 euler)
        {
            return new Quaternion();
        }
    }

    public struct Bounds
    {
        Vector3 center;
        Vector3 size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 min { get { return center - 0.5f * size; } }
        public Vector3 max { get { return center + 0.5f * size; } }
    }

    public static class Mathf
    {
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }
    }

    public static class Random
    {
        internal static System.Random numbers = new System.Random();

        /// <summary>
        /// From min up to max, max left out.
        /// </summary>
        public static int Range(int min, int max)
        {
            return numbers.Next(min, max);
        }
    }

    public static class Time
    {
        public static float time { get { return (float)Engine.now; } }
        public static float deltaTime { get; internal set; }
    }
}
