/*
 * Obsolete map zone that does nothing on entry, and stops and forgets its held sound when the
 * player exits; disposal also stops that sound.
 */
using System;
using UnityEngine;
using DG.Tweening;
using SolleTo.Sounds;

namespace MapZonesModule {
	[Obsolete("Use SoundTrackManager instead")]
	public class AmbientMapZone : MapZone {
		public AmbientMapZone() { }


		private SoundInstance sound_;

		protected override void OnEnter() {

		}

		protected override void OnExit() {
			if (sound_ != null) {
				sound_.Stop();
				sound_ = null;
			}
		}

		public override void Dispose() {
			if (sound_ != null) {
				sound_.Stop();
			}

			base.Dispose();
		}
	}
}
