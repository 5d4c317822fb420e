/*
 * Plays a pooled effect at a point or attached to an anchor, with an optional sound, and returns
 * it to the pool once both its timer and its sound have finished. Play positions the instance,
 * starts the sound and starts a timer. The timer completing and the sound stopping each call
 * TryRelease, which releases only when neither is still running. Loading may finish after Play, so
 * OnInstantiate repeats the attach, and TryReleaseAfterLoad defers a release until OnLoaded.
 */
using System;
using GraphicsLoaderModule;
using SoundsModule;
using UnityEngine;
using SolleTo.Infrastructure;
using SolleTo.Sounds;
using SolleTo.Utils;
using SolleTo.Utils.Unity;

namespace FxEngineModule {
	public class FxInstance: GameObjectFxPoolItem {
		public Action ReleaseHappened;
		
		private Transform anchor_;
		private Vector3? point_;
		private SoundInstance soundInstance_;
		private UnityTimer timer_;
		private bool collidersRemoved_;
		private bool realeaseAfterLoad_;


		/// <summary>
		/// Plays at the moment's position, else on its anchor.
		/// </summary>
		public void Play(FxEventArgs args) {
			Play(args.position, args.anchor, args.soundContext);
		}

		public void Play(Vector3? point, GameObject anchor, ISoundContext soundContext) {
			point_ = point;
			if (anchor != null) {
				anchor_ = anchor.transform;
			}
			TryAttach();
			PlaySound(soundContext);
			
			// A zero duration falls back to two seconds. For example, with a three-second sound
			// the timer completes at 2 s and TryRelease waits; release happens when the sound
			// stops at 3 s.
			var duration = Entry.Duration;
			if (duration == 0f) {
				duration = 2f;
			}
			var timerManager = Shared.Get<UnityTimerManager>();
			timer_ = timerManager.SetTimer(duration);
			timer_.Completed += TryRelease;
		}

		public void TryReleaseAfterLoad() {
			realeaseAfterLoad_ = true;
			if (loaded_) {
				Release();
			}
		}
		
		/// <summary>
		/// If the model reports Instantiated but its instance is gone, the graphic is loaded again.
		/// </summary>
		public override void Reset() {
			base.Reset();
			if (item_.Model.Status == LoadingStatus.Instantiated 
			    && item_.View.Instance == null) {
				item_.Load(Entry.Id, true);
			}
		}

		protected override void OnRelease() {
			// Subscribers are invoked and then dropped, so each one fires only for this use of the
			// pooled item.
			ReleaseHappened.SafeInvoke();
			ReleaseHappened = null;
			if (timer_ != null) {
				timer_.Stop();
			}
			ClearSound();
			realeaseAfterLoad_ = false;
			anchor_ = null;
			// The instance is detached from the anchor so it no longer follows it after release.
			if (item_.View != null && item_.View.Instance != null) {
				item_.View.Instance.transform.SetParent(null);
			}
			base.OnRelease();
		}

		protected override void OnDispose() {
			ClearSound();
			base.OnDispose();
		}

		protected override void OnLoaded() {
			base.OnLoaded();
			loaded_ = true;
			if (realeaseAfterLoad_) {
				Release();
			}
		}

		protected override void OnInstantiate() {
			base.OnInstantiate();
			RemoveColliders();
			TryAttach();
		}

		private void TryAttach() {
			if(item_.View == null || item_.View.Instance == null) {
				return;
			}
			
			var transform = item_.View.Instance.transform;
			if (point_.HasValue) {
				transform.position = point_.Value;
				transform.transform.localRotation = Quaternion.identity;
			} else if (anchor_ != null) {
				transform.SetParent(anchor_, false);
				transform.transform.localPosition = Vector3.zero;
				transform.transform.localRotation = Quaternion.identity;
			}
		}

		private void RemoveColliders() {
			if (item_.View == null || item_.View.Instance == null || collidersRemoved_) {
				return;
			}
			collidersRemoved_ = true;
			// The search includes inactive children, and the flag limits this to once per item.
			var colliders = item_.View.Instance.transform.GetComponentsInChildren<Collider>(true);
			foreach (var collider in colliders) {
				collider.enabled = false;
			}
		}

		private void PlaySound(ISoundContext soundContext) {
			ClearSound();
			var isGroup = false;
			var id = Entry.SoundId;
			// A direct sound id wins. When it is zero the group id is used, and when both are zero
			// no sound plays.
			if (id == 0) {
				id = Entry.SoundGroupId;
				isGroup = true;
			}
			if (id == 0) {
				return;
			}
			var config = new SoundInfo(id) {
				group = isGroup,
				position = anchor_ != null ? anchor_.position : Vector3.zero
			};
			if (soundContext == null) {
				soundInstance_ = SoundProvider.Play(config);
			} else if (Shared.TryGet(out PlayersSoundsManager sounds)) {
				soundInstance_ = sounds.ReportAction(config, soundContext);
			}
			if (soundInstance_ != null) {
				soundInstance_.IsPlayingChanged += HandleSoundPlayingChanged;
			}
		}

		private void HandleSoundPlayingChanged(bool enable) {
			if (!enable) {
				TryRelease();
				ClearSound();
			}
		}

		private void TryRelease() {
			if (!timer_.IsCompleted) {
				return;
			}
			if (soundInstance_ != null && soundInstance_.IsPlaying) {
				return;
			}
			Release();
		}

		private void ClearSound() {
			if (soundInstance_ != null) {
				// It unsubscribes before stopping, so a change raised by Stop does not reach
				// HandleSoundPlayingChanged.
				soundInstance_.IsPlayingChanged -= HandleSoundPlayingChanged;
				if (soundInstance_.IsPlaying) {
					soundInstance_.Stop();
				}
				soundInstance_ = null;
			}
		}
	}
}
