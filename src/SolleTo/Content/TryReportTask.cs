/*
 * Content-loading step that reports a new version first, otherwise maintenance. It completes
 * itself only when neither is detected.
 */
namespace SolleTo.Content
{
	public class TryReportTask : LoadContentTask
	{
		public override void Start()
		{
			if (versionModel_.newVersionDetected)
				versionModel_.ReportNewVersion();
			else if (versionModel_.maintenanceDetected)
				versionModel_.ReportMaintenance();
			else
				Complete();
		}
	}
}
