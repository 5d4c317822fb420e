/*
 * Distinct power-of-two bit flags for hit casts, combinable with bitwise OR.
 */
using UnityEngine;

namespace CraftyVoxelEngine
{
    public class HitCastFlag
    {
        public const uint ignoreNoCollide = 1;
        public const uint ignoreProjectile = 2;
        public const uint ignoreTransparent = 4;
    }
}
