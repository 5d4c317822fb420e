/*
 * Availability of a market item: available, temporarily available, locked for one of four reasons,
 * expired or invisible.
 */
namespace MarketModule
{
    public enum MarketItemState
    {
        Available,
        AvailableTemporarily,
        LockedByLevel,
        LockedByLevelPost,
        LockedByTime,
        LockedByGameVersion,
        Expired,
        Invisible
    }
}
