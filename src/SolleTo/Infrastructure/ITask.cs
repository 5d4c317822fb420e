using System;

namespace SolleTo.Infrastructure
{
	/// <summary>
	/// A step that a TaskQueue starts and waits for: Completed tells the queue to go on.
	/// </summary>
	public interface ITask
	{
		event EventHandler Completed;

		void Start();
	}
}
