// Stand-in for part of the Unity engine: what a coroutine can wait for (a frame, WaitForSeconds of game
// time, another Coroutine) and the Coroutine handle itself. EngineLoop resumes them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class YieldInstruction {
	}

	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction {
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal readonly List<Coroutine> waiters = new List<Coroutine>();
		internal bool done;
		internal Coroutine waitFor;
		int yieldFrame;
		double resumeTime;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
			this.owner = owner;
			this.routine = routine;
		}

		// What the routine yielded: a Coroutine (resumed when it ends), WaitForSeconds, or anything
		// else (the next frame).
		internal void Wait(object yielded) {
			waitFor = yielded as Coroutine;
			yieldFrame = Time.frameCount;
			var wait = yielded as WaitForSeconds;
			resumeTime = wait != null ? Time.now + wait.seconds : 0;
		}

		// Not in the frame it yielded; a Coroutine it waits for resumes it itself.
		internal bool IsDue() {
			return waitFor == null && Time.frameCount > yieldFrame && Time.now >= resumeTime;
		}
	}
}
