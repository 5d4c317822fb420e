using PlayerModule;
using UnityEngine;

namespace MobsModule.AI
{
    public static class BehaviorUtils
    {
        /// <summary>
        /// Turns the mob about its vertical axis towards the target, at most speed degrees a second.
        /// </summary>
        public static void AimOnTarget(PlayerModel model, Vector3 target, float speed)
        {
            Vector3 direction = target - model.Position;
            if (direction.x == 0f && direction.z == 0f)
            {
                return;
            }
            float yaw = Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg;
            Vector3 rotation = model.Rotation;
            float step = speed * Time.deltaTime;
            rotation.y += Mathf.Clamp(Mathf.DeltaAngle(rotation.y, yaw), -step, step);
            model.Rotation = rotation;
        }
    }
}
