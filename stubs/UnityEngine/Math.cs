// Stand-in for the Unity engine: vectors, rotations, colours, rectangles and rays.
// The vector and rotation math hands on to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal N.Vector3 Num => new N.Vector3(x, y, z);

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);

		public float magnitude => Num.Length();
		public float sqrMagnitude => Num.LengthSquared();
		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static float Dot(Vector3 a, Vector3 b)
		{
			return N.Vector3.Dot(a.Num, b.Num);
		}

		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(N.Vector3.Cross(a.Num, b.Num));
		}

		public static Vector3 Scale(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}

		public static Vector3 ClampMagnitude(Vector3 v, float maxLength)
		{
			return v.sqrMagnitude > maxLength * maxLength ? v.normalized * maxLength : v;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		internal Quaternion(N.Quaternion q)
		{
			x = q.X;
			y = q.Y;
			z = q.Z;
			w = q.W;
		}

		internal N.Quaternion Num => new N.Quaternion(x, y, z, w);

		public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

		// z degrees around z, then x around x, then y around y.
		public static Quaternion Euler(float x, float y, float z)
		{
			const float rad = MathF.PI / 180f;
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad));
		}

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			return new Quaternion(N.Quaternion.CreateFromAxisAngle(axis.normalized.Num, angle * MathF.PI / 180f));
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			return LookRotation(forward, Vector3.up);
		}

		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			// A zero forward gives identity here with nothing logged, while Unity returns identity
			// and logs that the viewing vector is zero.
			Vector3 z = forward.normalized;
			Vector3 x = Vector3.Cross(upwards, z).normalized;
			if (x.sqrMagnitude < 0.5f)
			{
				// looking along the up axis: keep the world's right as the right
				x = Vector3.right;
			}
			Vector3 y = Vector3.Cross(z, x);
			N.Matrix4x4 m = new N.Matrix4x4(x.x, x.y, x.z, 0, y.x, y.y, y.z, 0, z.x, z.y, z.z, 0, 0, 0, 0, 1);
			return new Quaternion(N.Quaternion.Normalize(N.Quaternion.CreateFromRotationMatrix(m)));
		}

		public static Quaternion Inverse(Quaternion q)
		{
			return new Quaternion(N.Quaternion.Inverse(q.Num));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.Num * b.Num);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			return new Vector3(N.Vector3.Transform(v.Num, q.Num));
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1, 1, 1, 1);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}
}
