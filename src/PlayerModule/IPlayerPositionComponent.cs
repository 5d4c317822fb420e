/*
 * Holds a player's Transform, applies a server-given position and rotation, and pushes the player
 * on a hit.
 */
using UnityEngine;

namespace PlayerModule
{
    namespace Playmate
    {
        public interface IPlayerPositionComponent
        {
            Transform Transform { get; set; }

            void SetServerPosition(Vector3 position, Quaternion rotation);

            void PushOnHit(Vector3 direction, float pushForce, bool ranged);

            void SetTransform(Transform transform);

            /// <summary>
            /// Declared directly rather than inherited from IDisposable, so a using statement
            /// cannot dispose this interface.
            /// </summary>
            void Dispose();
        }
    }
}
