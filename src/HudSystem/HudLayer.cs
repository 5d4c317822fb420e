/*
 * HUD layer values run from 1 (ByScenario) to 6 (ByGameState), so no member equals zero.
 */
using SolleTo.Infrastructure;
using UnityEngine;

namespace HudSystem
{
    public enum HudLayer
    {
        ByScenario = 1,
        BySplashScreen,
        ByFullScreenWindow,
        ByOpenedWindow,
        ByPlayerState,
        ByGameState
    }

   
    
   
}
