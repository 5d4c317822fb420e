/*
 * Completes at once if the file is already done, otherwise when Loaded fires, unsubscribing first
 * so the handler runs only once.
 */
namespace SolleTo.Infrastructure.FileSystem
{
	public class WaitLoadFileTask : AsynchronousTask
	{
		readonly FileHolder file;

		public WaitLoadFileTask(FileHolder file)
		{
			this.file = file;
		}

		public override void Start()
		{
			if (file.Done)
			{
				Complete();
			}
			else
			{
				file.Loaded += HandleLoaded;
			}
		}

		void HandleLoaded()
		{
			file.Loaded -= HandleLoaded;
			Complete();
		}
	}
}
