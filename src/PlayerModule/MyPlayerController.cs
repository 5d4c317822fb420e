/*
 * Declares two delegates: one receives the previous and current graphics bundles, and one maps a
 * direction, force and ranged flag to a push vector. It also holds the player key constants for
 * level-up congratulations, ammo, and flight or no-clip menu text.
 */
using SolleTo.Infrastructure;
using FxEngineModule;
using GraphicsLoaderModule;
using HudSystem;
using RequirementsModule;
using TaggedComponentsModule;
using MyPlayerInput;
using UnityEngine;
using WindowsModule;
using CraftyVoxelEngine;
using Online;


namespace PlayerModule
{
    public delegate void GraphicsChanged(GraphicsAnimatorBundle previous, GraphicsAnimatorBundle current);
    /// <summary>
    /// Returns a Vector3 rather than applying the push, so the caller decides how to use the
    /// result.
    /// </summary>
    public delegate Vector3 PushVectorMethod(Vector3 direction, float pushForce, bool ranged);

  

    public static class LangMap
    {
        public const string uiExpCongratulations = "UI_Exp_Congratulations";
        public const string uiExpCongratulationsAvailableItems = "UI_Exp_Congratulations_Available_Items";
        public const string uiExpCongratulationsButtonText = "UI_Exp_Congratulations_Button_Text";
        public const string uiExpCongratulationsGainedBonus = "UI_Exp_Congratulations_Gained_Bonus";
        public const string uiExpCongratulationsNoAvailableItems = "UI_Exp_Congratulations_No_Available_Items";
        public const string uiFullClip = "UI_FullClip";
        public const string uiLeftSideMenuFlight = "UI_LeftSideMenu_Flight";
        public const string uiLeftSideMenuNoClip = "UI_LeftSideMenu_NoClip";
        public const string uiOutOfAmmo = "UI_OutOfAmmo";
    }
}
