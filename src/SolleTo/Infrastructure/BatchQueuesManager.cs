/*
 * Runs the task queues from the shared model and starts each one only after every milestone it
 * waits on is achieved. Start subscribes to each queue's events, registers every task with
 * Progress, then achieves BatchQueueBuilt, which can start queues at once. Later milestones arrive
 * through CompleteMilestone, either called directly or through a MilestoneCompleteTask added to a
 * queue. When a queue finishes and all queues are complete, the collected report is logged with
 * the total time and Completed fires.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SolleTo.Utils;
using FastLog;

namespace SolleTo.Infrastructure
{
	public class BatchQueuesManager : HeapObject, IDisposable
    {
		/// <summary>
		/// Only the keys matter: TryStartQueue checks ContainsKey, and every stored value is true.
		/// </summary>
		private Dictionary<LoadingMilestone, bool> achievedMilestones_;
        private BatchQueuesModel model_;
        private StringBuilder report_;
		private long startMoment_;
	    private int layer_;

        public BatchQueuesManager(int layer)
		{
		    layer_ = layer;
            Progress = new ProgressUtility(2);
            Shared.Get(out model_);

			achievedMilestones_ = new Dictionary<LoadingMilestone, bool>();

            report_ = new StringBuilder();
            report_.AppendLine("BatchQueue report:");
        }

		//
		// events
		//

        public event Action Completed;

		//
		// properties
		//

		public ProgressUtility Progress { get; private set; }

		public override string ToString()
		{
		    return "BatchQueuesManager in layer " + layer_;
		}

        //
        // public
        //

		public void AddCompleteMilestoneTask(TaskQueue taskQueue, LoadingMilestone milestone)
		{
			taskQueue.Add(CreateCompleteMilestoneTask (milestone), insert : false);
		}

		public void CompleteMilestone(LoadingMilestone milestone)
		{
			Report("Milestone {0} achieved.", true, milestone);

			// The indexer is used rather than Add, so completing a milestone twice does not throw.
			achievedMilestones_[milestone] = true;

			// Try start queues, which has customer milestones to wait
			foreach (var queueHolder in model_.queues)
			{
				// Skipping started queues keeps them from being enabled and reported again.
				if (queueHolder.started)
				{
					continue;
				}

				TryStartQueue (queueHolder);
			}
		}

		public ITask CreateCompleteMilestoneTask (LoadingMilestone milestone)
		{
			return new MilestoneCompleteTask (this, milestone);
		}

        public void Dispose()
        {
			// The order here is milestones, then queue holders, then Progress, then subscribers,
			// and it leaves model_.queues empty.
			achievedMilestones_.Clear ();

            foreach (QueueHolder holder in model_.queues)
			{
                holder.Dispose();
            }

            model_.queues.Clear();

            if (Progress != null)
			{
                Progress.Dispose();
            }
            Progress = null;

			Completed = null;
        }

        public void Start()
		{
			startMoment_ = System.DateTime.Now.Ticks;

			Report("Start " + ArrayUtils.ArrayToString(model_.queues, ", "), logInstantly : true);

            foreach (QueueHolder holder in model_.queues)
			{
                // watching task completion
                holder.queue.TaskCompleted += HandleTaskCompleted;

                // watching queue completion
                holder.Completed += HandleAllTasksCompleted;

                // all tasks are part of progress
                foreach (ITask task in holder.queue)
				{
                    Progress.TryAddTask(task);
                }
            }

			// batch queues built.
			CompleteMilestone (LoadingMilestone.BatchQueueBuilt);
		}

		//
		// Private
		//

        private void HandleAllTasksCompleted(object sender, EventArgs e)
		{
            QueueHolder finishedHolder = (QueueHolder)sender;

			Report ("Queue {0} Completed", logInstantly : true, finishedHolder.name);

            // Each queue reports on its own, so with three queues only the last one to finish
            // passes this check.
            bool allCompleted = true;
            
            foreach (QueueHolder holder in model_.queues)
			{
                if (!holder.completed)
				{
                    allCompleted = false;
                    break;
                }
            }

            if (allCompleted)
			{
				// A tick is 100 ns, so 25,000,000 ticks gives 2.5 s.
				double seconds = (DateTime.Now.Ticks - startMoment_) / 10000000.0;

				Report ("BatchQueuesManager: All queue completed! total time: {0:f3}s", logInstantly: false, seconds);
				Log.Info(report_.ToString ());

				if(DeveloperSettings.logSharedObjects)
				{
				    Progress.ReportDuration();
				}

                Completed.SafeInvoke();
            }
        }

        private void HandleTaskCompleted(object sender, TaskQueueEventArguments e)
		{
			// See MilestoneCompleteTask. Do not report it.
			if(e.task is MilestoneCompleteTask) return;

			Report ("Task {0} completed.", logInstantly: false, e.task);
        }

        private void Report(string message, bool logInstantly, params object[] args)
		{
			// Even with no args the message goes through string.Format, so it must not contain
			// stray braces.
			string statement = string.Format(message, args);

			// Every statement is added to report_; logInstantly only adds an immediate log line as
			// well.
			report_.Append (" [" + statement + "] ");

            if (logInstantly)
			{
				Log.Info ("BatchQueuesManager: " + statement);
            }
        }

		/**
		 * 
		 * TryStartQueue: 
		 * If queue wait customer milestones, but those milestones are not occured yet.
		 * We could not start this queue.
		 */
		private void TryStartQueue (QueueHolder holder)
		{
			// A queue with no milestones starts at once; if any milestone is missing it stays
			// unstarted, and each later CompleteMilestone call tries it again.
			foreach (var milestone in holder.milestones)
			{
				if (!achievedMilestones_.ContainsKey (milestone))
				{
					return;
				}
			}

			Report("Starting queue {0}.", logInstantly : false, holder.name);

			// Setting started keeps later CompleteMilestone calls from revisiting this queue.
			holder.started = true;
			holder.queue.enabled = true;
		}
    }
}
