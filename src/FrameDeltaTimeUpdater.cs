/*
 * Broadcasts each frame's number and unscaled delta time to subscribers.
 */
using System;
using UnityEngine;

public class FrameDeltaTimeUpdater : MonoBehaviour
{
	public event Action<int, float> OnFrameUpdate;

	void Update()
	{
		OnFrameUpdate.SafeInvoke(Time.frameCount, Time.unscaledDeltaTime);
	}
}
