/*
 * Shows one banner message at the top of the screen with fade tweens. OnDataLoaded loads the popup
 * prefabs and creates the banner inactive and fully transparent, so ShowMessage and HideMessage
 * need it to have run first. Both methods kill any running sequence before starting their own, so
 * the latest call wins.
 */
using DG.Tweening;
using NguiTools;
using PopUpModule;
using UnityEngine;

namespace PopUpModule
{
	public class TopMessageController : SharedObject
	{
		#region Constructor

		public TopMessageController()
		{

        }

        #endregion

        #region Base impl

        public override void Dispose()
		{
            if (hierarchy_ != null)
                UnityEngine.Object.Destroy(hierarchy_.gameObject);

            // Killing the sequence stops its callbacks from reaching the destroyed banner.
            sequence_?.Kill();
		}

		public override void OnDataLoaded()
		{
            var manager = Shared.Get<NguiManager>();
			this.GetSharedObject(out prefabsManager_);
            prefabsManager_.Load(PrefabHolders.PopUpMessagePrefabsHolder);

            hierarchy_ = prefabsManager_.InstantiateNGUIIn<TopMessageHierarchy>(PrefabNamesNgui.TopMessage, manager.FullArea.TopCenterLabel.gameObject);
            hierarchy_.gameObject.SetActive(false);
            hierarchy_.container.alpha = 0;
        }

        #endregion

        private PrefabsManagerNGUI prefabsManager_;
		private TopMessageHierarchy hierarchy_;

        private Sequence sequence_;
        /// <summary>
        /// A timeout of 0 or less keeps the message until HideMessage is called. Example: timeout 3
        /// fades in over 0.7 s, holds for 3 s, then fades out over 0.7 s.
        /// </summary>
        public void ShowMessage(string message, float timeout = 0)
        {
            hierarchy_.label.text = message;
            hierarchy_.gameObject.SetActive(true);

            sequence_?.Kill();

            sequence_ = DOTween.Sequence();
            // The fade starts from the current alpha, so showing during a hide continues from the
            // partial value.
            sequence_.Append(DOTween.To(() => hierarchy_.container.alpha, a => hierarchy_.container.alpha = a, 1, .7f).SetEase(Ease.OutCubic));
            if (timeout > 0)
            {
                sequence_.AppendInterval(timeout);
                sequence_.AppendCallback(HideMessage);
            }
        }

        public void HideMessage()
        {
            sequence_?.Kill();
            sequence_ = DOTween.Sequence();
            sequence_.Append(DOTween.To(() => hierarchy_.container.alpha, a => hierarchy_.container.alpha = a, 0, .7f).SetEase(Ease.OutCubic));
            // The banner is deactivated only after the fade-out finishes. A kill mid-fade skips
            // this callback, leaving the banner active.
            sequence_.AppendCallback(() => hierarchy_.gameObject.SetActive(false));
        }
    }
}
