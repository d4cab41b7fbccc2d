// A plain stand-in for the Unity engine's Mathf and Random.
using System;

namespace UnityEngine {

	public static class Mathf {
		public static float Min(float a, float b){ return Math.Min(a, b); }
		public static float Max(float a, float b){ return Math.Max(a, b); }
		public static float Abs(float f){ return Math.Abs(f); }
		public static int Clamp(int value, int min, int max){ return Math.Max(min, Math.Min(max, value)); }
		public static float Clamp(float value, float min, float max){ return Math.Max(min, Math.Min(max, value)); }
		public static float Lerp(float a, float b, float t){ return a + (b - a) * Clamp(t, 0, 1); }
		public static float Tan(float f){ return (float)Math.Tan(f); }
		public static float Atan2(float y, float x){ return (float)Math.Atan2(y, x); }

		// A critically damped spring toward target, solved exactly over deltaTime, whose step is
		// held to maxSpeed.
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime, float maxSpeed, float deltaTime){
			float omega = 2 / Max(0.0001f, smoothTime);
			float offset = current - target;
			float decay = (float)Math.Exp(-omega * deltaTime);
			float drift = (currentVelocity + omega * offset) * deltaTime;
			float next = target + (offset + drift) * decay;
			currentVelocity = Clamp((currentVelocity - omega * drift) * decay, -maxSpeed, maxSpeed);
			float maxStep = maxSpeed * deltaTime;
			return current + Clamp(next - current, -maxStep, maxStep);
		}
	}

	public static class Random {
		private static System.Random random = new System.Random();

		// From 0 up to, but not including, 1.
		public static float value { get { return random.Next(16777216) / 16777216f; } }

		// Either end, min or max, can be given.
		public static float Range(float min, float max){ return min + random.Next(16777217) / 16777216f * (max - min); }

		// max itself is never given.
		public static int Range(int min, int max){ return random.Next(min, max); }
	}
}
