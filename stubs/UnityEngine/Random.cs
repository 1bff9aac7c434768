// Stand-in for the Unity engine (UnityEngine): Random, a seedable generator.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Every value comes from one shared System.Random. Setting seed or calling InitState replaces
    /// it with one seeded by that value, so the same seed repeats the same later draws; rotation
    /// aims forward at a point drawn on the unit sphere.
    /// </summary>
    public sealed class Random
    {
        private static System.Random s_Rng = new System.Random();
        private static int s_Seed;

        public static int seed
        {
            get { return s_Seed; }
            set { s_Seed = value; s_Rng = new System.Random(value); }
        }

        public static void InitState(int seed) { Random.seed = seed; }

        /// <summary>Between min and max, both inclusive.</summary>
        public static float Range(float min, float max) { return min + (float)s_Rng.NextDouble() * (max - min); }

        /// <summary>Between min (inclusive) and max (exclusive); min when max &lt;= min.</summary>
        public static int Range(int min, int max) { return max <= min ? min : s_Rng.Next(min, max); }

        public static float RandomRange(float min, float max) { return Range(min, max); }
        public static int RandomRange(int min, int max) { return Range(min, max); }

        public static float value { get { return (float)s_Rng.NextDouble(); } }

        public static Vector2 insideUnitCircle
        {
            get
            {
                double a = s_Rng.NextDouble() * Math.PI * 2.0, r = Math.Sqrt(s_Rng.NextDouble());
                return new Vector2((float)(Math.Cos(a) * r), (float)(Math.Sin(a) * r));
            }
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                double z = s_Rng.NextDouble() * 2.0 - 1.0, a = s_Rng.NextDouble() * Math.PI * 2.0, r = Math.Sqrt(1.0 - z * z);
                return new Vector3((float)(Math.Cos(a) * r), (float)(Math.Sin(a) * r), (float)z);
            }
        }

        public static Quaternion rotation { get { return Quaternion.LookRotation(onUnitSphere); } }
    }
}
