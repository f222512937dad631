// Stands in for Unity's UnityEngine.
namespace UnityEngine
{
    public struct Vector2
    {
        public static Vector2 one => new() { x = 1, y = 1 };
        public float x, y;
    }

    public class Color
    {
        /// <summary>
        /// Here Color is an empty class, while Unity's Color is an RGBA struct.
        /// </summary>
        public static readonly Color white = new();
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Sqrt(float f) => System.MathF.Sqrt(f);
        public static float Pow(float f, float p) => System.MathF.Pow(f, p);
    }

    public static class Random
    {
        public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
    }

    public class GameObject { }

    public class Physics { }
}
