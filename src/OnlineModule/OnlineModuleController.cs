using Online;
using RemoteDataModule;

namespace OnlineModule
{
	/// <summary>
	/// Adds the network's services: the connection, the sync and the SyncModels to the game context; the
	/// push listeners to the online context, each time it is made.
	/// </summary>
	public class OnlineModuleController : ModuleController
	{
		public override void Init(int context)
		{
			switch ((GameContext) context)
			{
				case GameContext.Game:
					Shared.Add<SyncModelsManager>(context);
					Shared.AddAlias<SyncOnlineController, ISyncOnlineController>(context);
					Shared.Add<OnlineConnection>(context);
					break;
				case GameContext.Online:
					Shared.Add<AdsListener>(context);
					Shared.Add<AccountLinkListener>(context);
					Shared.Add<CombatOnlineListener>(context);
					Shared.Add<FacebookFriendsListener>(context);
					Shared.Add<PrivVoxelsListener>(context);
					break;
			}
		}
	}
}
