/*
 * Holds the time display's container and labels plus a running tween. When the object is
 * destroyed, the tween is killed without completing it.
 */
using UnityEngine;
using DG.Tweening;
using System;

namespace PlayersRatingsTableModule
{
    public class RatingsTableTimeWidget : MonoBehaviour
    {
        public UIWidget container;
        public UILabel timeValueLabel;
        public UILabel timeTitleLabel;

        [NonSerialized]
        public Tween tween;

        private void OnDestroy()
        {
            if (null != tween)
                tween.Kill(false);
            tween = null;
        }
    }
}
