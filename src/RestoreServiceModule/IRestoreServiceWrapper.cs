/*
 * Auth wrapper: Init, authentication check, player id; events report finish or cancel.
 */
using System;

namespace RestoreServiceModule
{
	public interface IRestoreServiceWrapper
	{
		event Action<bool> AuthFinished;
		event Action AuthCanceled;

		void Init();
		bool IsAuthenticated();
		string GetPlayerId();
	}
}
