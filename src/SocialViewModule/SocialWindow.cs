/*
 * A bottom-back window whose content is a tab widget holding a single Facebook friends subwindow,
 * with the tab widget's own title hidden.
 */
using SolleTo.Infrastructure;
using FacebookViewModule;
using InventoryViewModule;
using WindowsModule;

namespace SocialViewModule
{
	public class SocialWindow : BottomBackWindow
	{

		FacebookSubwindow facebookSubwindow_;
		TabsWidgetWithSubwindows tabs_;

		bool opened_;

		public SocialWindow()
		: base(69, false, false)
		{
			tabs_ = new TabsWidgetWithSubwindows(null, false, true);
			SetContent(tabs_.hierarchy.transform);
			tabs_.hierarchy.title.gameObject.SetActive(false);

			ViewChanged += HandleViewChanged;

			var anchor = tabs_.SetAnchor(hierarchy.contentContainer.gameObject);

			facebookSubwindow_ = tabs_.AddSubWindow<FacebookSubwindow>("UI_FacebookFriendsTitle");
			facebookSubwindow_.SetAnchor(hierarchy.contentContainer.gameObject, anchor);

			tabs_.ActivateTab(0);
		}

		void HandleViewChanged(object sender, BoolEventArguments e)
		{
			// Tab visibility follows the window on every view change, but tab 0 is reactivated
			// only the first time the window becomes visible.
			tabs_.UpdateVisibility(Visible);

			if(Visible && !opened_)
			{
				tabs_.ActivateTab(0);
				opened_ = true;
			}
		}

		public override void Dispose()
		{
			ViewChanged -= HandleViewChanged;
			// Unhooks the handler before disposing the tabs it uses.
			tabs_.Dispose();
			base.Dispose();
		}
	}
}
