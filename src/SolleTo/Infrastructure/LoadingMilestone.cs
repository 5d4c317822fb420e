namespace SolleTo.Infrastructure
{
	/// <summary>
	/// Points of the loading that batch queues may wait for.
	/// </summary>
	public enum LoadingMilestone
	{
		/// <summary>
		/// BatchQueuesManager.Start has hooked every queue.
		/// </summary>
		BatchQueueBuilt
	}
}
