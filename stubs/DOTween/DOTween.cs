// A small working replacement of DOTween (DG.Tweening), not DOTween itself: the local-y move tween that
// the game's scripts call, played once a frame by the engine stand-in's loop and kept across scene loads.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {
	public enum Ease { OutQuad, OutBack }

	public class Tweener {
		internal Transform target;
		internal float from, to, duration, elapsed;
		internal Ease ease;
		internal bool autoKill = true, playing = true, forward = true;

		public Tweener SetEase(Ease ease) {
			this.ease = ease;
			return this;
		}

		public Tweener SetAutoKill(bool autoKillOnCompletion) {
			autoKill = autoKillOnCompletion;
			return this;
		}

		public void Pause() => playing = false;

		public void PlayForward() => playing = forward = true;

		public void PlayBackwards() {
			playing = true;
			forward = false;
		}

		// One frame; false once the tween is complete and killed.
		internal bool Update() {
			if (!playing) return true;
			elapsed = Math.Clamp(elapsed + (forward ? Time.deltaTime : -Time.deltaTime), 0, duration);
			float s = elapsed / duration - 1;
			float eased = ease == Ease.OutBack ? 1 + 2.70158f * s * s * s + 1.70158f * s * s : 1 - s * s;
			target.localPosition = new Vector3(target.localPosition.x, from + (to - from) * eased, target.localPosition.z);
			playing = elapsed != (forward ? duration : 0);
			return playing || !forward || !autoKill;
		}
	}

	public static class ShortcutExtensions {
		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) {
			Tweener tween = new Tweener { target = target, from = target.localPosition.y, to = endValue, duration = duration };
			DOTweenComponent.Add(tween);
			return tween;
		}
	}

	class DOTweenComponent : MonoBehaviour {
		static GameObject runner;
		static List<Tweener> tweens = new List<Tweener>();

		internal static void Add(Tweener tween) {
			if (runner == null || runner.dead) {
				runner = new GameObject("[DOTween]");
				runner.AddComponent<DOTweenComponent>();
				DontDestroyOnLoad(runner);
				tweens.Clear();
			}
			tweens.Add(tween);
		}

		void Update() => tweens.RemoveAll(t => !t.Update());
	}
}
