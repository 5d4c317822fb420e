/*
 * Links the game's mouse sensitivity option to the mobile touch sensitivity. Once data is loaded,
 * it looks the option up and, if found, registers a handler. The handler turns each new value into
 * a touch sensitivity.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;
using SolleTo.Infrastructure;
using GameOptionsModule;

namespace MyPlayerInput
{
    public class InputSettings : SharedObject
    {
        /// <summary>
        /// One option key, used both for the lookup and for registering the handler.
        /// </summary>
        const int MouseSensitivityOption = 19;

        GameOptionsController gameOptionsController_;
        PlayerSetupsEntries option_;
        InputManager inputManager_;

        public override void Dispose()
        {
            // Removes the handler only if the options controller was obtained on load.
            if (null != gameOptionsController_)
                gameOptionsController_.RemoveHandler(Handler);
        }

        public override void OnDataLoaded()
        {
            this.GetSharedObject(out gameOptionsController_);
            if (gameOptionsController_.TryGet(MouseSensitivityOption,
                    out option_))
            {
                this.GetSharedObject(out inputManager_);
                this.GetSharedObject(out gameOptionsController_);
                gameOptionsController_.AddHandler(MouseSensitivityOption,
                    Handler);
            }
        }

        private void Handler(float value)
        {
            if (inputManager_.MobileInput != null)
            {
                // Inverts the value against the option's maximum, then maps it linearly onto 0.05
                // to 0.4. A value of 0 gives 0.4, half the maximum gives 0.225, and the maximum
                // gives 0.05.
                float val = ToRange(1f - (value / option_.value_max), 0.05f, 0.4f);

                this.GetSharedObject(out inputManager_);
                if (inputManager_.MobileInput != null)
                {
                    inputManager_.MobileInput.touchSensitivity = val;
                }
            }
        }


        /// <summary>
        /// Linear interpolation from min to max, so 0 gives min and 1 gives max.
        /// </summary>
        float ToRange(float value, float min, float max)
        {
            return (max - min) * value + min;
        }
    }

    public class FallArguments
    {
        public float height;
        public bool critical;
        public bool zero;

        public Vector3 position;
        public Vector3 rotation;
        public bool useSmoothDamage;
    }
}
