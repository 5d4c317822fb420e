/*
 * Shows a count badge, built from an NGUI prefab under a parent widget, that can follow a
 * notification whose excess over its snap value is the shown amount. The constructor creates the
 * badge hidden and subscribes. Show activates it and starts a looping fade. Hide deactivates it
 * and kills the fade. Dispose unsubscribes, kills the tween and destroys the badge.
 */
using DG.Tweening;
using NguiTools;

namespace GameNotificationsModule
{
	public class NotificationWidget
    : System.IDisposable
	{
        private UINotificationHierarchy hierarchy_;
        private IGameNotification notification_;
        private Tween tween_;

        private const float TWEEN_DURATION = 3.0f;

        public NotificationWidget(UIWidget parent, IGameNotification notification = null)
        {
            PrefabsManagerNGUI managerNGUI;
            // Without the shared prefab manager, hierarchy_ stays null and nothing is subscribed,
            // so Show, Hide and Dispose have nothing to act on.
            if (Shared.TryGet(out managerNGUI) == false)
            {
                return;
            }

            managerNGUI.Load(PrefabHolders.GameNotificationsPrefabHolder);

            hierarchy_ = managerNGUI.InstantiateNGUIIn<UINotificationHierarchy>(PrefabNamesNGUI.FUINotification, parent.gameObject);
            hierarchy_.gameObject.SetActive(false);

            notification_ = notification;

            if (notification_ != null)
            {
                notification_.ValueChanged += HandleNotificationValueChanged;

                // Applies the current value at once so the badge matches state before any change
                // event.
                HandleNotificationValueChanged(notification_.Value);
            }
        }
        
        #region IDisposable implementation

        public void Dispose()
        {
            if (tween_ != null)
            {
                tween_.Kill(complete: false);
            }

            if (notification_ != null)
            {
                notification_.ValueChanged -= HandleNotificationValueChanged;
            }

            if (hierarchy_ != null)
            {
                UnityEngine.Object.Destroy(hierarchy_.gameObject);
            }
        }

        #endregion

        #region API

        public void Show(int amount)
        {
            if (hierarchy_ == null)
            {
                return;
            }

            hierarchy_.label.text = amount.ToString();

            // Already visible: only the label changes, and the running fade keeps its phase.
            if (hierarchy_.gameObject.activeSelf)
            {
                return;
            }

            hierarchy_.gameObject.SetActive(true);

            CreateTween();
        }

        public void Hide()
        {
            if (hierarchy_ == null)
            {
                return;
            }

            if (hierarchy_.gameObject.activeSelf == false)
            {
                return;
            }

            hierarchy_.gameObject.SetActive(false);

            if (tween_ != null)
            {
                tween_.Kill(complete: false);
            }
        }

        #endregion
        #region Implementation

        private void CreateTween()
        {
            if (tween_ != null)
            {
                tween_.Kill(false);
            }

            hierarchy_.widget.alpha = 1.0f;

            // At time 7.5, 7.5 % 3 = 1.5 and the delay is 1.5, so the fade starts at 9, a multiple
            // of 3, keeping badges pulsing in step.
            float delay = TWEEN_DURATION - (SolleTo.Infrastructure.UnityEvent.time % TWEEN_DURATION);

            // The getter always returns 1, so each loop fades from full to 0.3 over three seconds,
            // repeating until killed.
            tween_ = DOTween.To(() => { return 1.0f; }, a => { hierarchy_.widget.alpha = a; }, 0.3f, TWEEN_DURATION)
                          .SetEase(Ease.InOutFlash)
                          .SetLoops(-1)
                          .SetDelay(delay);
        }
        private void HandleNotificationValueChanged(int value)
        {
            // With Value 5 and SnapValue 2 the badge shows 3, and equal or lower values hide it.
            if(notification_.Value > notification_.SnapValue)
            {
                Show(notification_.Value - notification_.SnapValue);
            }
            else
            {
                Hide();
            }
        }

		#endregion
	}
}
