// A plain stand-in for the Unity engine's clock; Time.Advance stands for its frame loop.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float timeSinceLevelLoad { get; private set; }
		public static float fixedDeltaTime = 0.02f;

		private static List<KeyValuePair<float, IEnumerator>> waiting = new List<KeyValuePair<float, IEnumerator>>();

		internal static void Resume(IEnumerator routine){
			if(routine.MoveNext()){
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				waiting.Add(new KeyValuePair<float, IEnumerator>(timeSinceLevelLoad + (wait == null ? 0 : wait.seconds), routine));
			}
		}

		// One frame: the clock moves on by seconds, then each coroutine whose wait is over resumes once.
		public static void Advance(float seconds){
			timeSinceLevelLoad += seconds;
			List<KeyValuePair<float, IEnumerator>> due = waiting.FindAll(w => w.Key <= timeSinceLevelLoad);
			waiting.RemoveAll(w => w.Key <= timeSinceLevelLoad);
			foreach(KeyValuePair<float, IEnumerator> w in due)
				Resume(w.Value);
		}
	}
}
