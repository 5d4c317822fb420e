/*
 * Component that tags its GameObject with a ColliderType value kept in a public serialized field.
 */
using UnityEngine;

namespace craftyBundles
{
    public class ColliderIdentifier : MonoBehaviour
    {
        public ColliderType colliderType;
    }
}
