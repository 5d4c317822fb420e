/*
 * Ready button states valued 0 to 4: battle entry, respawn, waiting for respawn, and two disabled
 * causes.
 */
using SolleTo.Infrastructure;
using HudSystem;
using UnityEngine;
using WindowsModule;
using ReadyButtonModule;

namespace ReadyButtonModule
{
    public enum ReadyButtonType
    {
        ToBattle = 0,
        Respawn = 1,
        WaitForRespawn = 2,
        DisableByDeathScreenDelay = 3,
        DisableByMatchProgressWidget = 4,
    }
}
