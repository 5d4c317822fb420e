using System;
using System.Collections.Generic;
using RemoteDataModule;

namespace AccountLinkModule
{
	/// <summary>
	/// The accounts linked with the profile, by type id: those of the linked-accounts sync and
	/// those linked since. ModelUpdated follows each change.
	/// </summary>
	public class AccountLinksModel : SharedObject
	{
		private AccountLinkSyncModel syncModel_;

		public event Action ModelUpdated;

		public Dictionary<int, LinkedAccountMessage> LinkedAccounts
		{
			get { return syncModel_.LinkedAccounts; }
		}

		public override void Init()
		{
			SyncModelsManager.Get(out syncModel_);
			syncModel_.Synchronized += HandleSynchronized;
		}

		public override void Dispose()
		{
			if (syncModel_ != null)
			{
				syncModel_.Synchronized -= HandleSynchronized;
			}
		}

		public void Add(LinkedAccountMessage account)
		{
			LinkedAccounts[account.typeId] = account;
			ModelUpdated.SafeInvoke();
		}

		private void HandleSynchronized()
		{
			ModelUpdated.SafeInvoke();
		}
	}
}
