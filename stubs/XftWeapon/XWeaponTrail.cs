// Stand-in for the weapon trail plug-in's XWeaponTrail: the members the trail fx service calls; it draws nothing.
using UnityEngine;

namespace XftWeapon
{
    public class XWeaponTrail : MonoBehaviour
    {
        public Transform PointStart;
        public Transform PointEnd;

        public void Init()
        {
        }
    }
}
