using UnityEngine;

namespace ProjectilesModule
{
    /// <summary>
    /// Trajectory as functions of time: position and velocity at a time, plus an end time.
    /// </summary>
    public interface ITrajectory
    {
        float EndTime { get; }

        Vector3 GetPosition(float time);
        Vector3 GetVelocity(float time);
    }
}
