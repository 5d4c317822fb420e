using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace SolleTo.Infrastructure
{
	/// <summary>
	/// Follows a set of tasks: Value is the share of them completed, and ReportDuration logs when
	/// each one completed, counted from the creation of this utility.
	/// </summary>
	public class ProgressUtility : IDisposable
	{
		private readonly int digits_;
		private readonly List<ITask> tasks_ = new List<ITask>();
		private readonly List<ITask> completed_ = new List<ITask>();
		private readonly List<double> completedMoments_ = new List<double>();
		private readonly Stopwatch watch_ = Stopwatch.StartNew();

		/// <summary>
		/// Value is rounded to digits decimals.
		/// </summary>
		public ProgressUtility(int digits)
		{
			digits_ = digits;
		}

		/// <summary>
		/// From 0 to 1; 1 when there is no task.
		/// </summary>
		public float Value
		{
			get
			{
				if (tasks_.Count == 0)
				{
					return 1f;
				}
				return (float)Math.Round((double)completed_.Count / tasks_.Count, digits_);
			}
		}

		/// <summary>
		/// False when the task is already followed.
		/// </summary>
		public bool TryAddTask(ITask task)
		{
			if (tasks_.Contains(task))
			{
				return false;
			}
			tasks_.Add(task);
			task.Completed += HandleTaskCompleted;
			return true;
		}

		public void ReportDuration()
		{
			var report = new StringBuilder();
			report.AppendFormat("Progress {0}: {1} of {2} tasks completed in {3:f3}s", Value, completed_.Count, tasks_.Count, watch_.Elapsed.TotalSeconds);
			for (int i = 0; i < completed_.Count; i++)
			{
				report.AppendFormat("\n\t{0} at {1:f3}s", completed_[i], completedMoments_[i]);
			}
			Log.Info("{0}", report.ToString());
		}

		public void Dispose()
		{
			foreach (ITask task in tasks_)
			{
				task.Completed -= HandleTaskCompleted;
			}
			tasks_.Clear();
			completed_.Clear();
			completedMoments_.Clear();
		}

		private void HandleTaskCompleted(object sender, EventArgs e)
		{
			var task = (ITask)sender;
			// A task completing again is counted once.
			task.Completed -= HandleTaskCompleted;
			completed_.Add(task);
			completedMoments_.Add(watch_.Elapsed.TotalSeconds);
		}
	}
}
