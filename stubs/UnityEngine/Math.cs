// Stand-in for the Unity engine, not the engine: its vector math, handed on to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public enum Space { World, Self }

	public static class Mathf
	{
		/// <summary>
		/// Math.Clamp throws when min exceeds max; Unity's Mathf.Clamp does not throw.
		/// </summary>
		public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new ();
		public static Vector3 forward => new (0, 0, 1);
		public float sqrMagnitude => x * x + y * y + z * z;
		/// <summary>
		/// A zero vector becomes NaN here, whereas Unity's Normalize sets a too-small vector to
		/// zero.
		/// </summary>
		public void Normalize () => this = N.Vector3.Normalize (this);
		public static float Distance (Vector3 a, Vector3 b) => N.Vector3.Distance (a, b);
		public static Vector3 operator + (Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;
		public static Vector3 operator - (Vector3 a, Vector3 b) => (N.Vector3)a - (N.Vector3)b;
		public static Vector3 operator - (Vector3 a) => -(N.Vector3)a;
		public static Vector3 operator * (Vector3 a, float d) => (N.Vector3)a * d;
		public static implicit operator N.Vector3 (Vector3 v) => new (v.x, v.y, v.z);
		public static implicit operator Vector3 (N.Vector3 v) => new (v.X, v.Y, v.Z);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		const float Deg = MathF.PI / 180;

		Quaternion (N.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
		N.Quaternion Q => new (x, y, z, w);

		public static Quaternion identity => new (N.Quaternion.Identity);
		// Degrees, turned about z, then x, then y, as the engine does.
		public static Quaternion Euler (float x, float y, float z) => new (N.Quaternion.CreateFromYawPitchRoll (y * Deg, x * Deg, z * Deg));
		internal static Quaternion AngleAxis (float angle, Vector3 axis) => new (N.Quaternion.CreateFromAxisAngle (N.Vector3.Normalize (axis), angle * Deg));

		// Turns +z to forward, keeping +y up.
		internal static Quaternion LookRotation (Vector3 forward)
		{
			var f = N.Vector3.Normalize (forward);
			var r = N.Vector3.Normalize (N.Vector3.Cross (N.Vector3.UnitY, f));
			var u = N.Vector3.Cross (f, r);
			return new (N.Quaternion.CreateFromRotationMatrix (new (r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) => new (a.Q * b.Q);
		public static Vector3 operator * (Quaternion q, Vector3 v) => N.Vector3.Transform (v, q.Q);
	}
}
