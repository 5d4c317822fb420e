/*
 * Mob model with id, owner, selected weapon, AI action, behavior and display ids, kind flags, and
 * a MyMobChanged event carrying a bool.
 */
namespace PlayerModule
{
	public interface ISimpleMobModel
	{
		event System.Action<bool> MyMobChanged;
		int id { get; }
		int SelectedWeapon { get; set; }

		string OwnerId { get; set; }

		bool MyMob { get; }

		int mapMobId {get;}

		int AiAction { get; set; }

		bool IsNPC { get; }
		bool IsDummy { get; }
		bool IsStatic { get; }

		int playerDisplayEntry { get; }

		string GetDebugName();
		int BehaviorId { get;  }
		
	}
}
