/*
 * Every frame, sets the mouse cursor's visibility flags from input state: the game-state flag is
 * on while rotation is disabled, and the Alt flag follows the Alt key.
 */
using SolleTo.Infrastructure;
using UnityEngine;

namespace MyPlayerInput
{
	public class ControlModeManager : SharedObject
	{
		MouseCursorManager mouseCursorManager_;
		UnityEvent unityEvent_;
		MyPlayerInputModel model_;

		public override void Init()
		{
			GetSharedObject(out mouseCursorManager_);
			GetSharedObject(out unityEvent_);
			GetSharedObject(out model_);

			// Update reads all three shared objects, so they are fetched before it is subscribed.
			unityEvent_.Subscribe(UnityEventType.Update, Update);
		}

		void Update()
		{
			mouseCursorManager_.visibleByGameState = !model_.rotateEnabled;
			mouseCursorManager_.visibleByAltButton = PressedKey.Alt;
		}
	}
}
