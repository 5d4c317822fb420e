using System;
using SolleTo.Content;

namespace GameOptionsModule
{
	/// <summary>
	/// One player option: a toggle (type 0, value 0 or 1) or a number between value_min and
	/// value_max (type 1). NumberValue, state and Condition are kept while the game runs.
	/// </summary>
	public class PlayerSetupsEntries : ContentItem
	{
		public const int TOGGLE = 0;

		public int id;
		public string title;
		public int type;
		public float value;
		public float value_min;
		public float value_max;

		/// <summary>
		/// The current value; starts at the table's value.
		/// </summary>
		public float NumberValue;

		public OptionState state;

		/// <summary>
		/// When set, the option's state is recomputed from it as the game state changes.
		/// </summary>
		public Func<OptionState> Condition;

		public bool BoolValue
		{
			get { return NumberValue != 0f; }
		}

		public override void Deserialize()
		{
			id = TryGetInt("id");
			intKey = id;
			title = TryGetString("title", "");
			type = TryGetInt("type");
			value = TryGetFloat("value");
			value_min = TryGetFloat("value_min");
			value_max = TryGetFloat("value_max", 1f);
			NumberValue = value;
			base.Deserialize();
		}
	}
}
