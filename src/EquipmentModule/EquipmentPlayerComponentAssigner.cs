using TaggedComponentsModule;

namespace EquipmentModule
{
	/// <summary>
	/// Gives a player's body (tag 5) its equipment.
	/// </summary>
	public class EquipmentPlayerComponentAssigner : ComponentAssigner
	{
		public override void Init(ComponentsHolder holder, int tag)
		{
			if (tag == 5)
			{
				holder.AddComponent<PlayerEquipmentComponent>();
			}
		}
	}
}
