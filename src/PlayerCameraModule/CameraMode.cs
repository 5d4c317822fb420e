/*
 * Enumerates camera modes; None is zero, so an unset CameraMode field reads as None.
 */
namespace PlayerCameraModule
{
	public enum CameraMode
	{
		None,
		FirstPerson,
		ThirdPerson,
		Aiming,
		Cinematic,
		Static,
		Dialogue
	}
}
