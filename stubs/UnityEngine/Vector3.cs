// A plain stand-in for the Unity engine's Vector3 and Quaternion.
using System;
using System.Globalization;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public static Vector3 zero { get { return new Vector3(); } }

		public Vector3(float x, float y, float z){
			this.x = x; this.y = y; this.z = z;
		}

		public float magnitude { get { return Magnitude(this); } }

		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a){ return a * d; }

		public static float Dot(Vector3 a, Vector3 b){ return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static float Magnitude(Vector3 a){ return (float)Math.Sqrt(Dot(a, a)); }
		public static float Distance(Vector3 a, Vector3 b){ return Magnitude(a - b); }

		// A vector too short to have a direction normalizes to zero.
		public static Vector3 Normalize(Vector3 a){
			float m = Magnitude(a);
			return m > 1e-5f ? a * (1 / m) : zero;
		}

		public static Vector3 Cross(Vector3 a, Vector3 b){
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public override string ToString(){
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public static Quaternion identity { get { return new Quaternion{w = 1}; } }

		// A turn of angle degrees about axis.
		public static Quaternion AngleAxis(float angle, Vector3 axis){
			float half = angle * (float)Math.PI / 360;
			Vector3 v = Vector3.Normalize(axis) * (float)Math.Sin(half);
			return new Quaternion{x = v.x, y = v.y, z = v.z, w = (float)Math.Cos(half)};
		}

		public static Vector3 operator *(Quaternion q, Vector3 v){
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}
	}
}
