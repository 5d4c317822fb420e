/*
 * Once content data is loaded, attaches every activation and cancellation requirement row to the
 * QuestScenariosEntries whose Id matches the row's ScenarioId, so the scenario's own lists can be
 * read later without searching the requirement tables.
 */
using System.Collections.Generic;
using SolleTo;

namespace ScenarioModule
{
	public class ScenariosPermanentController : SharedObject
	{
		public override void OnDataLoaded()
		{
			CacheRequirements();
		}

		static void CacheRequirements()
		{
			foreach(var requirement in ScenarioContentMap.QuestScenarioRequirement.Values)
			{
				QuestScenariosEntries entry;
				// A requirement whose ScenarioId matches no scenario is skipped without any log.
				if(ScenarioContentMap.QuestScenarios.TryGetValue(requirement.ScenarioId, out entry))
				{
					if(entry.activateRequirements == null)
					{
						// hasRequirements is set only here, so a scenario with cancel rows but no
						// activation rows keeps it false.
						entry.hasRequirements = true;
						entry.activateRequirements = new List<QuestScenarioRequirementEntries>();
					}
					entry.activateRequirements.Add(requirement);
				}
			}

			foreach(var completeRequirement in ScenarioContentMap.QuestScenarioCompleteRequirement.Values)
			{
				QuestScenariosEntries entry;
				if(ScenarioContentMap.QuestScenarios.TryGetValue(completeRequirement.ScenarioId, out entry))
				{
					if(entry.cancelRequirements == null)
						entry.cancelRequirements = new List<QuestScenarioCompleteRequirementEntries>();

					entry.cancelRequirements.Add(completeRequirement);
				}
			}
		}
	}
}
