using UnityEngine;

namespace PlayerModule
{
    /// <summary>
    /// The colour a player's graphics are tinted with by an ability (thermal vision); Dirty marks a
    /// change not yet applied.
    /// </summary>
    public class PlayerTintModel
    {
        public Color ByAbility;

        public bool Dirty;
    }
}
