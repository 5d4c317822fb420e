using System;
using UnityEngine;

namespace SolleTo.Sounds
{
    /// <summary>
    /// A sound being played: an object named after its clip file with an audio source playing that
    /// clip, at the sound's position (3D) or at the listener (2D). It plays for the sound's duration,
    /// then stops; IsPlayingChanged tells.
    /// </summary>
    public class SoundInstance
    {
        private GameObject gameObject_;
        private float endTime_;

        public event Action<bool> IsPlayingChanged;

        public SoundInstance(SoundsModule.SoundsEntries sound, SoundInfo info, Transform parent)
        {
            Sound = sound;
            Is2D = info.is2D;
            gameObject_ = new GameObject("Sound " + sound.file);
            gameObject_.transform.SetParent(parent, false);
            if (!Is2D)
            {
                gameObject_.transform.position = info.position;
            }
            var source = gameObject_.AddComponent<AudioSource>();
            source.clip = new AudioClip { name = sound.file };
            source.spatialBlend = Is2D ? 0f : 1f;
            source.Play();
            endTime_ = Time.time + sound.duration;
            IsPlaying = true;
        }

        public SoundsModule.SoundsEntries Sound { get; private set; }

        public bool Is2D { get; private set; }

        public bool IsPlaying { get; private set; }

        /// <summary>
        /// Clips come with the table, so a sound never waits for one.
        /// </summary>
        public bool IsLoading
        {
            get { return false; }
        }

        public Vector3 Position
        {
            get { return gameObject_ != null ? gameObject_.transform.position : Vector3.zero; }
        }

        public void SetPosition(Vector3 position)
        {
            if (gameObject_ != null && !Is2D)
            {
                gameObject_.transform.position = position;
            }
        }

        public void Stop()
        {
            if (!IsPlaying)
            {
                return;
            }
            IsPlaying = false;
            UnityEngine.Object.Destroy(gameObject_);
            gameObject_ = null;
            IsPlayingChanged.SafeInvoke(false);
        }

        /// <summary>
        /// Stops the sound once its time is over; SoundManager calls it each frame.
        /// </summary>
        public void Update()
        {
            if (IsPlaying && Time.time >= endTime_)
            {
                Stop();
            }
        }
    }
}
