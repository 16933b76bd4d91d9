// Stand-in for the Unity engine's value types (Vector2, Vector3, Quaternion, Matrix4x4, Color, Rect,
// Mathf): only the members that src/ uses, with the real math.
using System;

namespace UnityEngine {
	public record struct Vector2(float x, float y) {
		public static Vector2 zero => default;
	}

	public record struct Vector3(float x, float y, float z) {
		public static Vector3 zero => default;
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public record struct Quaternion(float x, float y, float z, float w) {
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		/// <summary>Degrees, applied in Unity's order: z, then x, then y.</summary>
		public static Quaternion Euler(float x, float y, float z){
			return axis(0, 1, 0, y) * axis(1, 0, 0, x) * axis(0, 0, 1, z);
		}

		public static Quaternion Euler(Vector3 euler){ return Euler(euler.x, euler.y, euler.z); }

		static Quaternion axis(float x, float y, float z, float degrees){
			float s = MathF.Sin(degrees * MathF.PI / 360);
			return new Quaternion(x * s, y * s, z * s, MathF.Cos(degrees * MathF.PI / 360));
		}

		public static Quaternion Inverse(Quaternion q){ return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion operator *(Quaternion a, Quaternion b){
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v){
			var r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	/// <summary>Row-major, as Unity indexes it: [row, column].</summary>
	public struct Matrix4x4 {
		float[] m;

		public float this[int row, int column] => m[row * 4 + column];

		internal static Matrix4x4 of(params float[] values){ return new Matrix4x4 { m = values }; }

		public static Matrix4x4 Scale(Vector3 v){ return of(v.x, 0, 0, 0, 0, v.y, 0, 0, 0, 0, v.z, 0, 0, 0, 0, 1); }

		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b){
			var r = new float[16];
			for (int i = 0; i < 16; i++) {
				for (int k = 0; k < 4; k++) r[i] += a[i / 4, k] * b[k, i % 4];
			}
			return of(r);
		}
	}

	public record struct Color(float r, float g, float b, float a) {
		public static Color white => new Color(1, 1, 1, 1);
	}

	public record struct Rect(float x, float y, float width, float height);

	public static class Mathf {
		public static float Min(float a, float b){ return Math.Min(a, b); }
		public static float Max(float a, float b){ return Math.Max(a, b); }
		public static float Clamp01(float value){ return Math.Clamp(value, 0, 1); }
		public static float Lerp(float a, float b, float t){ return a + (b - a) * Clamp01(t); }

		public static float MoveTowards(float current, float target, float maxDelta){
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}
	}
}
