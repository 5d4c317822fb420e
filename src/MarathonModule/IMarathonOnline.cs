/*
 * Shared object for the marathon feature: it requests the state and takes daily bonuses by step or
 * weekly bonuses by day. A matching event is raised for each kind of response, and the bonus
 * events carry an extra int beside the response.
 */
namespace MarathonModule
{
    using System;
    using RemoteData;

    public interface IMarathonOnline : ISharedObject
    {
        event Action<MarathonStateResponse> MarathonStateReceived;
        event Action<MarathonBonusResponse, int> DailyBonusReceived;
        event Action<MarathonBonusResponse, int> WeeklyBonusReceived;
        void SendTakeDailyBonus(int step);
        void SendTakeWeeklyBonus(int day);
        void SendGetMarathonState();
    }
}
