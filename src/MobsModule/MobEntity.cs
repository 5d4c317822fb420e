using MobsModule.Content;
using PlayerModule;

namespace MobsModule
{
	/// <summary>
	/// A mob on the location; viewMode marks one only shown (no behaviour runs).
	/// </summary>
	public class MobEntity : MobObserver
	{
		protected readonly bool viewMode_;

		public MobEntity(PlayerModel model, bool viewMode = false) : base(model)
		{
			viewMode_ = viewMode;
		}

		public MobsEntries MobEntries
		{
			get { return mob_.Entries; }
		}
	}
}
