/*
 * Serializable settings object holding one flag, userCanceled, for persisted restore state.
 */
using System;

namespace RestoreServiceModule {
	[Serializable]
	public class PersistanceRestoreAccountSettings {
		public bool userCanceled;
	}
}
