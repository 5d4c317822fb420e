namespace SolleTo.Infrastructure
{
	/// <summary>
	/// Marks a milestone achieved when its queue reaches it, then completes.
	/// </summary>
	public class MilestoneCompleteTask : AsynchronousTask
	{
		private readonly BatchQueuesManager manager_;
		private readonly LoadingMilestone milestone_;

		public MilestoneCompleteTask(BatchQueuesManager manager, LoadingMilestone milestone)
		{
			manager_ = manager;
			milestone_ = milestone;
		}

		public override void Start()
		{
			manager_.CompleteMilestone(milestone_);
			Complete();
		}

		public override string ToString()
		{
			return "MilestoneCompleteTask " + milestone_;
		}
	}
}
