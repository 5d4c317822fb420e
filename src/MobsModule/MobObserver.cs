using PlayerModule;

namespace MobsModule
{
	/// <summary>
	/// Watches one mob's player model for the holder of the location's mobs.
	/// </summary>
	public class MobObserver
	{
		protected readonly PlayerModel model_;
		protected readonly MobModel mob_;

		public MobObserver(PlayerModel model)
		{
			model_ = model;
			mob_ = (MobModel) model.mob;
		}

		public PlayerModel Model
		{
			get { return model_; }
		}

		public MobModel MobModel
		{
			get { return mob_; }
		}
	}
}
