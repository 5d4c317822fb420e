/*
 * Holds version and maintenance state and lets other code raise its four events. The two Report
 * methods log the detection and then raise their event, or log an error instead when nothing has
 * subscribed. The load-started and load-completed notifications are raised through
 * Extensions.SafeInvoke.
 */
using System;
using SolleTo;

namespace SolleTo.Content
{
	public class VersionModel : SharedObject
	{
		public bool maintenanceDetected;

		public bool newVersionDetected;

		public string newVersionUrl;

		public string deplyVersion;

		public string rateUrlPath;

		public ContentVersionInfo versionInfo;

		public event Action MaintenanceDetected;

		public event Action NewVersionDetected;

		public event Action VersionInfoLoadStarted;

		public event Action VersionInfoLoadCompleted;

		public void ReportMaintenance()
		{
			Log.Info("Maintenance Detected");
			if (MaintenanceDetected == null) {
				Log.Error("Unable to handle maintenance detected event!");
			}
			else {
				MaintenanceDetected();
			}
		}

		public void ReportNewVersion()
		{
			Log.Info("New version detected");
			if (NewVersionDetected == null) {
				Log.Error("Unable to handle new version detected event!");
			}
			else {
				NewVersionDetected();
			}
		}

		public void InvokeVersionInfoLoadStarted()
		{
			Extensions.SafeInvoke(VersionInfoLoadStarted);
		}

		public void InvokeVersionInfoLoadCompleted()
		{
			Extensions.SafeInvoke(VersionInfoLoadCompleted);
		}
	}
}
