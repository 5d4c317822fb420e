namespace SolleTo.Infrastructure
{
	/// <summary>
	/// Runs added tasks one after another.
	/// </summary>
	public interface ITaskQueue
	{
		/// <summary>
		/// insert puts the task before the waiting ones; otherwise it goes last.
		/// </summary>
		void Add(ITask task, bool insert = false);
	}
}
