// A plain stand-in for the Unity engine: the vector and number types that the scripts use.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector2Int
    {
        public int x, y;

        public Vector2Int(int x, int y)
        {
            this.x = x;
            this.y = y;
        }
    }

    // Nothing here rotates, so a rotation carries no data.
    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Mathf
    {
        /// <summary>
        /// Math.Clamp throws when min is above max, unlike Unity's Mathf.Clamp, which does not
        /// throw.
        /// </summary>
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);

        public static float Max(float a, float b) => Math.Max(a, b);

        public static float Abs(float f) => Math.Abs(f);

        public static float Pow(float f, float p) => MathF.Pow(f, p);

        // 2D gradient noise: each whole-numbered lattice point has a gradient of unit length,
        // blended smoothly across the cell; the raw value lies within ±√½ and is mapped to about 0..1.
        public static float PerlinNoise(float x, float y)
        {
            int xi = (int)MathF.Floor(x), yi = (int)MathF.Floor(y);
            float xf = x - xi, yf = y - yi;
            float u = Fade(xf), v = Fade(yf);
            float bottom = Lerp(Gradient(xi, yi, xf, yf), Gradient(xi + 1, yi, xf - 1, yf), u);
            float top = Lerp(Gradient(xi, yi + 1, xf, yf - 1), Gradient(xi + 1, yi + 1, xf - 1, yf - 1), u);
            return 0.5f + Lerp(bottom, top, v) * 0.7071f;
        }

        static readonly System.Random lattice = new System.Random(1);
        static readonly int[] permutation = Enumerable.Range(0, 256).OrderBy(_ => lattice.Next()).ToArray();

        static float Gradient(int xi, int yi, float dx, float dy)
        {
            float angle = permutation[(permutation[xi & 255] + yi) & 255] * (2 * MathF.PI / 256);
            return MathF.Cos(angle) * dx + MathF.Sin(angle) * dy;
        }

        static float Fade(float t) => t * t * t * (t * (t * 6 - 15) + 10);

        static float Lerp(float a, float b, float t) => a + (b - a) * t;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// NextDouble stays below 1, so the result never reaches max, unlike Unity's float Range,
        /// which can return max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }
}
