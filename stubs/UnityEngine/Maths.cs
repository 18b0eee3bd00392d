// A plain stand-in for the Unity engine, not Unity: its vectors, rotations and maths, as Unity defines them.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static float Distance (Vector2 a, Vector2 b)
		{
			return MathF.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		// Turns a toward b and scales its length toward b's, t of the way.
		public static Vector3 Slerp (Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp (t, 0, 1);
			float lengthA = MathF.Sqrt (a.x * a.x + a.y * a.y + a.z * a.z);
			float lengthB = MathF.Sqrt (b.x * b.x + b.y * b.y + b.z * b.z);
			float angle = MathF.Acos (Math.Clamp ((a.x * b.x + a.y * b.y + a.z * b.z) / (lengthA * lengthB), -1, 1));
			float sine = MathF.Sin (angle);
			// Along one line, or from nothing (NaN): a straight blend.
			if (!(sine > 1e-6f))
				return a + (b - a) * t;
			Vector3 direction = a * (MathF.Sin ((1 - t) * angle) / lengthA) + b * (MathF.Sin (t * angle) / lengthB);
			return direction * ((lengthA + (lengthB - lengthA) * t) / sine);
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public static Quaternion identity => new Quaternion { w = 1 };

		// Degrees about z, then x, then y.
		public static Quaternion Euler (float x, float y, float z)
		{
			float half = MathF.PI / 360;
			float sx = MathF.Sin (x * half), cx = MathF.Cos (x * half);
			float sy = MathF.Sin (y * half), cy = MathF.Cos (y * half);
			float sz = MathF.Sin (z * half), cz = MathF.Cos (z * half);
			return new Quaternion {
				x = sx * cy * cz + cx * sy * sz,
				y = cx * sy * cz - sx * cy * sz,
				z = cx * cy * sz - sx * sy * cz,
				w = cx * cy * cz + sx * sy * sz
			};
		}
	}

	public static class Mathf
	{
		public static float Abs (float f)
		{
			return Math.Abs (f);
		}

		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp (t, 0, 1);
		}

		// A critically damped spring that would reach target in about smoothTime, followed for one frame.
		public static float SmoothDamp (float current, float target, ref float currentVelocity, float smoothTime)
		{
			float omega = 2 / Math.Max (smoothTime, 0.0001f);
			float offset = current - target;
			float pull = currentVelocity + omega * offset;
			float decay = MathF.Exp (-omega * Time.deltaTime);
			currentVelocity = (currentVelocity - omega * pull * Time.deltaTime) * decay;
			return target + (offset + pull * Time.deltaTime) * decay;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();

		public static float Range (float min, float max)
		{
			// Never returns max, unlike Unity's float Range, which includes it.
			return min + (max - min) * (float)generator.NextDouble ();
		}
	}
}
