// A plain stand-in for the Unity engine's AnimationCurve and Keyframe.
namespace UnityEngine {

	public struct Keyframe {
		public float time, value, inTangent, outTangent;

		public Keyframe(float time, float value){
			this.time = time; this.value = value; inTangent = 0; outTangent = 0;
		}
	}

	public class AnimationCurve {
		private Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys){
			this.keys = keys;
		}

		// A cubic Hermite curve between neighbouring keys, holding the first or last value outside them.
		public float Evaluate(float time){
			if(keys.Length == 0)
				return 0;
			if(time <= keys[0].time)
				return keys[0].value;
			for(int i = 1; i < keys.Length; i++){
				if(time <= keys[i].time){
					Keyframe a = keys[i - 1], b = keys[i];
					float dt = b.time - a.time, s = (time - a.time) / dt, s2 = s * s, s3 = s2 * s;
					return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * dt * a.outTangent
						+ (3 * s2 - 2 * s3) * b.value + (s3 - s2) * dt * b.inTangent;
				}
			}
			return keys[keys.Length - 1].value;
		}
	}
}
