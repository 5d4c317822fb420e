using System;

namespace SolleTo.Infrastructure
{
	/// <summary>
	/// A task that may finish later than Start: the subclass calls Complete when it is done.
	/// </summary>
	public abstract class AsynchronousTask : ITask
	{
		public event EventHandler Completed;

		public abstract void Start();

		/// <summary>
		/// Raises Completed every time it is called.
		/// </summary>
		protected void Complete()
		{
			if (Completed != null)
			{
				Completed(this, EventArgs.Empty);
			}
		}
	}
}
