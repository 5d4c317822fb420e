using System.Collections.Generic;
using SolleTo;
using SolleTo.Content;
using SolleTo.Requirements;

namespace ScenarioModule
{
	/// <summary>
	/// GENERATED class containing content from table.
	/// Do not edit by hand.
	/// </summary>
	public class ScenarioContentMap : ContentMapBase
	{
		public static IDictionary<int, QuestScenarioCompleteRequirementEntries> QuestScenarioCompleteRequirement;
		public static IDictionary<int, QuestScenarioListEntries> QuestScenarioList;
		public static IDictionary<int, QuestScenarioLogicEntries> QuestScenarioLogic;
		public static IDictionary<int, QuestScenarioRequirementEntries> QuestScenarioRequirement;
		public static IDictionary<int, QuestScenariosEntries> QuestScenarios;

		public override void Deserialize()
		{
			QuestScenarioCompleteRequirement = this.ReadInt<QuestScenarioCompleteRequirementEntries>("quest_scenario_complete_requirement");
			QuestScenarioList = this.ReadInt<QuestScenarioListEntries>("quest_scenario_list");
			QuestScenarioLogic = this.ReadInt<QuestScenarioLogicEntries>("quest_scenario_logic");
			QuestScenarioRequirement = this.ReadInt<QuestScenarioRequirementEntries>("quest_scenario_requirement");
			QuestScenarios = this.ReadInt<QuestScenariosEntries>("quest_scenarios");

			base.Deserialize();
		}
	}

	/// <summary>
	/// GENERATED class for table 'quest_scenario_complete_requirement'.
	/// Do not edit by hand.
	/// </summary>
	public class QuestScenarioCompleteRequirementEntries : SolleTo.Content.ContentItem, IRequirementsEntry
	{
		// Properties
		public int Id { get; set; }
		public int Key1 { get; set; }
		public string RequirementId { get; set; }
		public int ScenarioId { get; set; }
		public float SortVal { get; set; }
		public float Value { get; set; }
		public float Value2 { get; set; }
		public string Description { get; set; }

		public override void Deserialize()
		{
			Id = TryGetInt("id");
			intKey = Id;
			ScenarioId = TryGetInt("scenario_id");
			RequirementId = TryGetString("requirement_id");
			Key1 = TryGetInt("key1");
			Value = TryGetFloat("value");
			Value2 = TryGetFloat("value2");
			SortVal = TryGetFloat("sort_val");

			base.Deserialize();
		}
	}

	/// <summary>
	/// GENERATED class for table 'quest_scenario_list'.
	/// Do not edit by hand.
	/// </summary>
	public class QuestScenarioListEntries : SolleTo.Content.ContentItem
	{
		// Properties
		public int Id { get; set; }
		public int QuestId { get; set; }
		public int ScId { get; set; }

		public override void Deserialize()
		{
			Id = TryGetInt("id");
			intKey = Id;
			QuestId = TryGetInt("quest_id");
			ScId = TryGetInt("sc_id");

			base.Deserialize();
		}
	}

	/// <summary>
	/// GENERATED class for table 'quest_scenario_logic'.
	/// Do not edit by hand.
	/// </summary>
	public class QuestScenarioLogicEntries : SolleTo.Content.ContentItem
	{
		// Properties
		public int Id { get; set; }
		public string Title { get; set; }

		public override void Deserialize()
		{
			Id = TryGetInt("id");
			intKey = Id;
			Title = TryGetString("title");

			base.Deserialize();
		}
	}

	/// <summary>
	/// GENERATED class for table 'quest_scenario_requirement'.
	/// Do not edit by hand.
	/// </summary>
	public class QuestScenarioRequirementEntries : SolleTo.Content.ContentItem, IRequirementsEntry
	{
		// Properties
		public int Id { get; set; }
		public int Key1 { get; set; }
		public string RequirementId { get; set; }
		public int ScenarioId { get; set; }
		public float SortVal { get; set; }
		public float Value { get; set; }
		public float Value2 { get; set; }
		public string Description { get; set; }

		public override void Deserialize()
		{
			Id = TryGetInt("id");
			intKey = Id;
			ScenarioId = TryGetInt("scenario_id");
			RequirementId = TryGetString("requirement_id");
			Key1 = TryGetInt("key1");
			Value = TryGetFloat("value");
			Value2 = TryGetFloat("value2");
			SortVal = TryGetFloat("sort_val");

			base.Deserialize();
		}
	}

	/// <summary>
	/// GENERATED class for table 'quest_scenarios'.
	/// Do not edit by hand.
	/// </summary>
	public class QuestScenariosEntries : SolleTo.Content.ContentItem
	{
		public bool hasRequirements;
		public List<QuestScenarioRequirementEntries> activateRequirements;
		public List<QuestScenarioCompleteRequirementEntries> cancelRequirements;

		// Properties
		public int ActivationCurSession { get; set; }
		public string Description { get; set; }
		public int Id { get; set; }
		public int LogicId { get; set; }
		public string Settings { get; set; }
		public string Title { get; set; }

		public override void Deserialize()
		{
			Id = TryGetInt("id");
			intKey = Id;
			Title = TryGetString("title");
			Description = TryGetString("description");
			Settings = TryGetString("settings");
			LogicId = TryGetInt("logic_id");
			ActivationCurSession = TryGetInt("activation_cur_session");

			base.Deserialize();
		}
	}
}
