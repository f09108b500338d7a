// Stand-in for the Unity engine, written for this project: values, maths, time, logging and attributes.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 one => new Vector3(1f, 1f, 1f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(float d, Vector3 a) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

        internal static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            double len = Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            if (len < 1e-9) return identity;
            double half = angle * Math.PI / 360.0, s = Math.Sin(half) / len;
            return new Quaternion((float)(axis.x * s), (float)(axis.y * s), (float)(axis.z * s), (float)Math.Cos(half));
        }

        // Rotates about z, then x, then y.
        public static Quaternion Euler(Vector3 euler)
        {
            return AngleAxis(euler.y, new Vector3(0f, 1f, 0f)) * AngleAxis(euler.x, new Vector3(1f, 0f, 0f)) * AngleAxis(euler.z, new Vector3(0f, 0f, 1f));
        }

        internal static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            // v + w*t + q.xyz x t, with t = 2 * (q.xyz x v)
            float tx = 2f * (q.y * v.z - q.z * v.y), ty = 2f * (q.z * v.x - q.x * v.z), tz = 2f * (q.x * v.y - q.y * v.x);
            return new Vector3(
                v.x + q.w * tx + (q.y * tz - q.z * ty),
                v.y + q.w * ty + (q.z * tx - q.x * tz),
                v.z + q.w * tz + (q.x * ty - q.y * tx));
        }

        // Angles in degrees, each in [0, 360), for the same z-x-y order as Euler.
        public Vector3 eulerAngles
        {
            get
            {
                double m12 = 2.0 * (y * z - w * x);
                double ex = Math.Asin(Math.Clamp(-m12, -1.0, 1.0)), ey, ez;
                if (Math.Abs(m12) < 0.9999)
                {
                    ey = Math.Atan2(2.0 * (x * z + w * y), 1.0 - 2.0 * (x * x + y * y));
                    ez = Math.Atan2(2.0 * (x * y + w * z), 1.0 - 2.0 * (x * x + z * z));
                }
                else
                {
                    ey = Math.Atan2(-2.0 * (x * z - w * y), 1.0 - 2.0 * (y * y + z * z));
                    ez = 0.0;
                }
                return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
            }
        }

        static float Degrees(double rad)
        {
            double d = rad * 180.0 / Math.PI % 360.0;
            if (d < 0) d += 360.0;
            return d >= 360.0 ? 0f : (float)d;
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1f, 1f, 1f);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f);
        public static Color red => new Color(1f, 0f, 0f);
        public static Color magenta => new Color(1f, 0f, 1f);
        public static Color cyan => new Color(0f, 1f, 1f);
        public static Color blue => new Color(0f, 0f, 1f);
    }

    public class AnimationCurve
    {
        float _t0, _v0, _t1, _v1;

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve { _t0 = timeStart, _v0 = valueStart, _t1 = timeEnd, _v1 = valueEnd };
        }

        public float Evaluate(float time)
        {
            if (_t1 <= _t0) return _v0;
            float t = Mathf.Clamp01((time - _t0) / (_t1 - _t0));
            return _v0 + (_v1 - _v0) * t;
        }
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
        public static float Clamp01(float value) => value < 0f ? 0f : value > 1f ? 1f : value;
        public static int CeilToInt(float f) => (int)Math.Ceiling(f);

        // Critically damped spring towards target, taking about smoothTime to get there.
        public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
        {
            float dt = Time.deltaTime;
            if (dt <= 0f) return current;
            float omega = 2f / Math.Max(0.0001f, smoothTime), k = omega * dt;
            float decay = 1f / (1f + k + 0.48f * k * k + 0.235f * k * k * k);
            float change = current - target;
            float temp = (currentVelocity + omega * change) * dt;
            currentVelocity = (currentVelocity - omega * temp) * decay;
            float output = target + (change + temp) * decay;
            if ((target - current > 0f) == (output > target))
            {
                // passed the target: stop there
                output = target;
                currentVelocity = 0f;
            }
            return output;
        }
    }

    public static class Random
    {
        static readonly System.Random _random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : _random.Next(minInclusive, maxExclusive);
        /// <summary>
        /// NextDouble stays below 1, so maxInclusive itself is reached only by float rounding,
        /// while Unity's float Range can return it.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)_random.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        /// <summary>
        /// Lines go to standard output, with a text prefix marking warnings and errors; Unity sends
        /// all three to its console and log with the level attached instead.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("[Warning] " + message);
        public static void LogError(object message) => Console.WriteLine("[Error] " + message);
    }

    public static class Application
    {
        public static void Quit() => Host.QuitRequested = true;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public abstract class PropertyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : PropertyAttribute
    {
        /// <summary>
        /// The header text is discarded; in Unity it labels a group of fields in the Inspector.
        /// </summary>
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        /// <summary>
        /// Both arguments are ignored; in Unity they place the script in the Add Component menu.
        /// </summary>
        public AddComponentMenu(string menuName, int order = 0) { }
    }
}
