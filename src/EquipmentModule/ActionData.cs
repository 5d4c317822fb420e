namespace EquipmentModule
{
	/// <summary>
	/// The equipment action that an EquipmentActionButton runs.
	/// </summary>
	public class ActionData
	{
	}
}
