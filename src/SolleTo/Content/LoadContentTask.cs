using SolleTo.Infrastructure;

namespace SolleTo.Content
{
	/// <summary>
	/// A step of the content loading, made once the version model is shared: it holds that model.
	/// </summary>
	public abstract class LoadContentTask : AsynchronousTask
	{
		protected VersionModel versionModel_;

		protected LoadContentTask()
		{
			Shared.TryGet(out versionModel_);
		}
	}
}
