// Stand-ins for UnityEngine's value types and maths: vectors, colours, Mathf and Random.
using System;
using System.Globalization;

namespace UnityEngine
{
    [Serializable]
    public struct Vector2
    {
        public float x;
        public float y;
    }

    [Serializable]
    public struct Vector2Int
    {
        public Vector2Int(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Unity's Vector2Int lets x and y be set after construction; here both are read-only and
        /// only the constructor gives them values.
        /// </summary>
        public int x { get; }
        public int y { get; }
    }

    [Serializable]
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

        public static Vector3 one => new Vector3(1f, 1f, 1f);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    [Serializable]
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1f, 1f, 1f);
        public static Color red => new Color(1f, 0f, 0f);
        public static Color magenta => new Color(1f, 0f, 1f);

        /// <summary>Reads "#RRGGBB" or "#RRGGBBAA", as colours are written in the data files.</summary>
        public static Color FromHex(string hex)
        {
            hex = hex.TrimStart('#');
            float Part(int i) => int.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber) / 255f;
            return new Color(Part(0), Part(1), Part(2), hex.Length >= 8 ? Part(3) : 1f);
        }

        /// <summary>
        /// This compares each channel exactly, unlike Unity, whose Color equality tolerates tiny
        /// float differences, so two colours that Unity calls equal after arithmetic can be unequal
        /// here.
        /// </summary>
        public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;

        public static bool operator !=(Color x, Color y) => !(x == y);

        public override bool Equals(object other) => other is Color c && this == c;

        public override int GetHashCode() => HashCode.Combine(r, g, b, a);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;

        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;

        public static float Cos(float f) => (float)Math.Cos(f);
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>From min to max, max excluded (min itself when both are equal).</summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive <= minInclusive ? minInclusive : random.Next(minInclusive, maxExclusive);
        }

        /// <summary>From min to max, both included.</summary>
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Stand-in for Unity's SceneManager: the host builds the scene at the end of the frame.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            EngineHost.RequestScene(sceneName);
        }
    }
}
