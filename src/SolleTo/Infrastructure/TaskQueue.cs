using System;
using System.Collections;
using System.Collections.Generic;

namespace SolleTo.Infrastructure
{
	/// <summary>
	/// Runs its tasks one at a time, in order, while enabled: a task starts when the one before it
	/// completes. A started task leaves the waiting list, so TaskCount, RemoveLast and enumeration
	/// see only the waiting tasks.
	/// </summary>
	public class TaskQueue : ITaskQueue, IEnumerable<ITask>, IDisposable
	{
		private readonly List<ITask> tasks_ = new List<ITask>();
		private ITask current_;
		private bool enabled_ = true;

		/// <summary>
		/// Raised after each task completes, before the next one starts.
		/// </summary>
		public event EventHandler<TaskQueueEventArguments> TaskCompleted;

		/// <summary>
		/// Raised when an enabled queue has no task left: after its last task completes, or when
		/// it is enabled empty.
		/// </summary>
		public event EventHandler AllTasksCompleted;

		/// <summary>
		/// A new queue is enabled. Disabling it lets the running task finish but starts no other;
		/// enabling it starts the next task.
		/// </summary>
		public bool enabled
		{
			get { return enabled_; }
			set
			{
				enabled_ = value;
				if (enabled_ && current_ == null)
				{
					StartNext();
				}
			}
		}

		public int TaskCount
		{
			get { return tasks_.Count; }
		}

		public void Add(ITask task, bool insert = false)
		{
			if (insert)
			{
				tasks_.Insert(0, task);
			}
			else
			{
				tasks_.Add(task);
			}

			if (enabled_ && current_ == null)
			{
				StartNext();
			}
		}

		/// <summary>
		/// Drops the last waiting task.
		/// </summary>
		public void RemoveLast()
		{
			tasks_.RemoveAt(tasks_.Count - 1);
		}

		public void Dispose()
		{
			enabled_ = false;
			tasks_.Clear();
			if (current_ != null)
			{
				current_.Completed -= HandleTaskCompleted;
				current_ = null;
			}
			TaskCompleted = null;
			AllTasksCompleted = null;
		}

		public IEnumerator<ITask> GetEnumerator()
		{
			return tasks_.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		private void StartNext()
		{
			if (!enabled_)
			{
				return;
			}

			if (tasks_.Count == 0)
			{
				if (AllTasksCompleted != null)
				{
					AllTasksCompleted(this, EventArgs.Empty);
				}
				return;
			}

			current_ = tasks_[0];
			tasks_.RemoveAt(0);
			current_.Completed += HandleTaskCompleted;
			current_.Start();
		}

		private void HandleTaskCompleted(object sender, EventArgs e)
		{
			// Only the running task moves the queue on; a task completing a second time is
			// ignored.
			if (sender != current_)
			{
				return;
			}

			ITask task = current_;
			task.Completed -= HandleTaskCompleted;
			current_ = null;

			TaskCompleted.SafeInvoke(this, new TaskQueueEventArguments(task));
			StartNext();
		}
	}
}
