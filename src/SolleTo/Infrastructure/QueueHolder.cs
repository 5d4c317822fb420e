using System;
using System.Collections.Generic;

namespace SolleTo.Infrastructure
{
	/// <summary>
	/// A named batch queue with the milestones it waits for, and whether it has started and
	/// completed.
	/// </summary>
	public class QueueHolder : IDisposable
	{
		public readonly string name;
		public readonly TaskQueue queue;
		public readonly List<LoadingMilestone> milestones = new List<LoadingMilestone>();
		public bool started;
		public bool completed;

		/// <summary>
		/// Raised, with this holder as sender, when its started queue has run all its tasks.
		/// </summary>
		public event EventHandler Completed;

		public QueueHolder(string name, TaskQueue queue)
		{
			this.name = name;
			this.queue = queue;
			queue.AllTasksCompleted += HandleAllTasksCompleted;
		}

		public void Dispose()
		{
			queue.AllTasksCompleted -= HandleAllTasksCompleted;
			queue.Dispose();
			Completed = null;
		}

		public override string ToString()
		{
			return name;
		}

		private void HandleAllTasksCompleted(object sender, EventArgs e)
		{
			completed = true;
			if (Completed != null)
			{
				Completed(this, EventArgs.Empty);
			}
		}
	}
}
