using UnityEngine;

namespace SolleTo
{
	/// <summary>
	/// Counts frames: called once a frame, it sets result to the frames per second over the last
	/// updateInterval seconds (real time), as "NN FPS".
	/// </summary>
	public class FpsCounterUtil
	{
		public float updateInterval = 0.5f;
		public string result = string.Empty;

		private float elapsed_;
		private int frames_;

		public void Update()
		{
			elapsed_ += Time.unscaledDeltaTime;
			frames_++;
			if (elapsed_ < updateInterval)
			{
				return;
			}
			result = Mathf.RoundToInt(frames_ / elapsed_) + " FPS";
			elapsed_ = 0f;
			frames_ = 0;
		}
	}
}
