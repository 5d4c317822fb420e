using System.Collections.Generic;

namespace SolleTo.Infrastructure
{
	/// <summary>
	/// The loading queues that modules fill while they register; BatchQueuesManager runs them.
	/// </summary>
	public class BatchQueuesModel : SharedObject
	{
		public readonly List<QueueHolder> queues = new List<QueueHolder>();

		/// <summary>
		/// The new queue stays disabled until BatchQueuesManager starts it. With waitQueuesBuilt it
		/// also waits for the BatchQueueBuilt milestone.
		/// </summary>
		public TaskQueue AddQueue(string name, bool waitQueuesBuilt)
		{
			var queue = new TaskQueue();
			queue.enabled = false;

			var holder = new QueueHolder(name, queue);
			if (waitQueuesBuilt)
			{
				holder.milestones.Add(LoadingMilestone.BatchQueueBuilt);
			}
			queues.Add(holder);
			return queue;
		}
	}
}
