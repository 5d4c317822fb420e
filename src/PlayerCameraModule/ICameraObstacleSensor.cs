/*
 * Raycast returns a bool and fills a RaycastResult for a ray from origin along direction up to
 * distance.
 */
using RaycastModule;
using UnityEngine;

namespace PlayerCameraModule
{
	public interface ICameraObstacleSensor
	{
		bool Raycast(Vector3 origin, Vector3 direction, float distance, out RaycastResult result);
	}
}
