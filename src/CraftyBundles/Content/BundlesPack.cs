/*
 * Component holding a serialized array of arbitrary Unity objects.
 */
using UnityEngine;

namespace CraftyBundles.Content
{
    public class BundlesPack : MonoBehaviour
    {
        public Object[] bundles;
    }
}
