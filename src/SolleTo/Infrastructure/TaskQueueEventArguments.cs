/*
 * Event arguments that carry the task a task queue event concerns.
 */
using System;

namespace SolleTo.Infrastructure
{
	public class TaskQueueEventArguments : EventArgs
	{
		public readonly ITask task;

		public TaskQueueEventArguments(ITask task)
		{
			this.task = task;
		}
	}
}
