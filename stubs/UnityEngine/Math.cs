// Stand-in for the Unity engine: vectors, colours and the maths the game's scripts call.
// Own code written from the game's callers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Vector, colour and scalar helpers that mostly give Unity's results, including the 1e-5
    /// tolerance that == and normalized use; the comments below mark where they differ.
    /// </summary>
    public struct Vector2 : IEquatable<Vector2>
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero
        {
            get { return new Vector2(0, 0); }
        }
        public static Vector2 up
        {
            get { return new Vector2(0, 1); }
        }
        public static Vector2 down
        {
            get { return new Vector2(0, -1); }
        }
        public static Vector2 left
        {
            get { return new Vector2(-1, 0); }
        }
        public static Vector2 right
        {
            get { return new Vector2(1, 0); }
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y); }
        }

        public Vector2 normalized
        {
            get { float m = magnitude; return m > 1e-5f ? this / m : zero; }
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator *(float d, Vector2 a) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        public static bool operator ==(Vector2 a, Vector2 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public bool Equals(Vector2 other) => x == other.x && y == other.y;
        public override bool Equals(object other) => other is Vector2 v && Equals(v);
        public override int GetHashCode() => HashCode.Combine(x, y);

        public static float Dot(Vector2 a, Vector2 b) => a.x * b.x + a.y * b.y;

        /// <summary>
        /// Moves towards the target as a critically damped spring over one frame's deltaTime, and
        /// never past the target.
        /// </summary>
        public static Vector2 SmoothDamp(Vector2 current, Vector2 target, ref Vector2 currentVelocity, float smoothTime)
        {
            float dt = Time.deltaTime;
            float omega = 2f / Math.Max(0.0001f, smoothTime);
            float k = omega * dt;
            // This decay uses the series terms k²/2 and k³/6 and there is no maxSpeed clamp.
            // Unity's SmoothDamp uses other coefficients and limits each step by maxSpeed times
            // smoothTime, so results drift slightly from the engine's.
            float decay = 1f / (1f + k + 0.5f * k * k + k * k * k / 6f);
            Vector2 offset = current - target;
            Vector2 push = (currentVelocity + omega * offset) * dt;
            currentVelocity = (currentVelocity - omega * push) * decay;
            Vector2 next = target + (offset + push) * decay;
            if (Dot(target - current, next - target) > 0)
            {
                currentVelocity = zero;
                return target;
            }
            return next;
        }
    }

    public struct Vector3 : IEquatable<Vector3>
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

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }
        public static Vector3 forward
        {
            get { return new Vector3(0, 0, 1); }
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }

        public Vector3 normalized
        {
            get { float m = magnitude; return m > 1e-5f ? this / m : zero; }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public bool Equals(Vector3 other) => x == other.x && y == other.y && z == other.z;
        public override bool Equals(object other) => other is Vector3 v && Equals(v);
        public override int GetHashCode() => HashCode.Combine(x, y, z);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 way = target - current;
            float length = way.magnitude;
            if (length <= maxDistanceDelta || length == 0)
            {
                return target;
            }
            return current + way / length * maxDistanceDelta;
        }
    }

    public struct Vector3Int : IEquatable<Vector3Int>
    {
        public int x;
        public int y;
        public int z;

        public Vector3Int(int x, int y, int z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3Int CeilToInt(Vector3 v)
        {
            return new Vector3Int((int)Math.Ceiling(v.x), (int)Math.Ceiling(v.y), (int)Math.Ceiling(v.z));
        }

        public static implicit operator Vector3(Vector3Int v) => new Vector3(v.x, v.y, v.z);
        public static bool operator ==(Vector3Int a, Vector3Int b) => a.Equals(b);
        public static bool operator !=(Vector3Int a, Vector3Int b) => !a.Equals(b);

        public bool Equals(Vector3Int other) => x == other.x && y == other.y && z == other.z;
        public override bool Equals(object other) => other is Vector3Int v && Equals(v);
        public override int GetHashCode() => HashCode.Combine(x, y, z);
    }

    public struct BoundsInt
    {
        public Vector3Int min;
        public Vector3Int max;

        /// <summary>
        /// Every cell from min up to, but not including, max.
        /// </summary>
        public IEnumerable<Vector3Int> allPositionsWithin
        {
            get
            {
                for (int z = min.z; z < max.z; z++)
                {
                    for (int y = min.y; y < max.y; y++)
                    {
                        for (int x = min.x; x < max.x; x++)
                        {
                            yield return new Vector3Int(x, y, z);
                        }
                    }
                }
            }
        }
    }

    public struct Quaternion
    {
        /// <summary>
        /// Unity's identity is the quaternion (0, 0, 0, 1). This struct has no components, so it
        /// carries no rotation at all.
        /// </summary>
        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white
        {
            get { return new Color(1, 1, 1, 1); }
        }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }

        public static float MoveTowards(float current, float target, float maxDelta)
        {
            // Math.Sign gives 0 when current equals target, where Unity's Mathf.Sign gives 1. With
            // a negative maxDelta and equal values, this returns current unchanged, while Unity
            // moves it by maxDelta.
            return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
        }
    }
}
