using SolleTo.Content;

namespace SolleTo.Requirements
{
	/// <summary>
	/// Base row of a requirement table, keyed by its id: the requirement kind, its key and the value
	/// it asks for.
	/// </summary>
	public class RequirementsEntries : ContentItem, IRequirementsEntry
	{
		public int id;
		public string requirement_id;
		public int key1;
		public float value;

		public string RequirementId { get { return requirement_id; } }
		public int Key1 { get { return key1; } }
		public float Value { get { return value; } }

		public override void Deserialize()
		{
			id = TryGetInt("id", 0);
			intKey = id;
			requirement_id = TryGetString("requirement_id", string.Empty);
			key1 = TryGetInt("key1", 0);
			value = TryGetFloat("value", 0f);
			base.Deserialize();
		}
	}
}
