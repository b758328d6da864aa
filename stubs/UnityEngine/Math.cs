// A plain stand-in for the Unity engine, which can't run here: the vectors, rotation, colour and
// clamp that the scripts use.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public static Vector2 zero => new Vector2(0, 0);

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y);
        }

        public override string ToString()
        {
            return $"({x:0.###}, {y:0.###})";
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public static Vector3 forward => new Vector3(0, 0, 1);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3(float x, float y) : this(x, y, 0)
        {
        }

        public override string ToString()
        {
            return $"({x:0.###}, {y:0.###}, {z:0.###})";
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        /// <summary>
        /// The turn b followed by a, as quaternions compose.
        /// </summary>
        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public override string ToString()
        {
            return $"({x:0.####}, {y:0.####}, {z:0.####}, {w:0.####})";
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        /// <summary>
        /// Unity's Color.yellow is (1, 0.92, 0.016, 1); this stub gives pure (1, 1, 0, 1).
        /// </summary>
        public static Color yellow => new Color(1, 1, 0, 1);

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            return $"({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})";
        }
    }

    public static class Mathf
    {
        /// <summary>
        /// When min exceeds max, min is returned.
        /// </summary>
        public static float Clamp(float value, float min, float max)
        {
            // Unity returns max instead when min exceeds max and value is not below min; this stub
            // always returns min then.
            return Math.Max(min, Math.Min(value, max));
        }
    }
}
