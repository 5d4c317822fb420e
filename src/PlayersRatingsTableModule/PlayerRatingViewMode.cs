/*
 * Ratings view modes valued from 0 (None) to 4 (Blank).
 */
using UnityEngine;

namespace PlayersRatingsTableModule
{
    public enum PlayerRatingViewMode
    {
        None = 0,
        Normal = 1,
        Header = 2,
        Leavers = 3,
        Blank = 4,
    }
}
