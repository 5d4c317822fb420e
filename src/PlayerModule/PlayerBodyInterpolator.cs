/*
 * AddValues takes a PlayerTransform with its sync time, Interpolate maps one transform to another,
 * LastValue exposes a stored one; PlayerTransform carries position, body rotation and head
 * rotation.
 */
using UnityEngine;

namespace PlayerModule
{
    namespace Playmate
    {
        public interface PlayerBodyInterpolator
        {

            PlayerTransform LastValue { get; }

            void AddValues(PlayerTransform playerTransform, float syncTime);

            PlayerTransform Interpolate(PlayerTransform playerTransform);

            void Reset();
        }

        public struct PlayerTransform
        {
            public Vector3 position;
            public Quaternion rotation;
            public Quaternion headRotation;
        }
    }
}
