/*
 * Checks requirement tasks against the test server. The controller builds task models from display
 * entries keyed by requirement id and key. The initial sync sets each task's current value, and
 * requirements_update pushes move it, with a widget bound to the task following the change. The
 * last test boots without the server and checks the scenario tables once quest scenarios have
 * their requirements attached.
 */
using System;
using System.Text.Json.Nodes;
using MarketModule;
using RequirementsModule;
using ScenarioModule;
using UnityEngine;
using Xunit;

/// <summary>
/// The requirements' job through the start and the stand-in server: the sync's progress fills a
/// task, an update moves it to its need, and the task widget shows it; then the rules it rests on.
/// </summary>
public class RequirementsTests : ServerTests
{
    [Fact]
    public void TheSyncFillsATaskAnUpdateCompletesItAtItsNeedAndTheWidgetShowsItDone()
    {
        using (var boot = BootSynced<RequirementController>())
        {
            var controller = Shared.Get<RequirementController>();
            // A KILL_MOB task on key 1 that needs 3 starts at 1 from the sync, so it is not
            // complete.
            var task = controller.GetTaskModel(new StoreLotDisplayRequirementsEntries { RequirementId = "KILL_MOB", Key1 = 1, Value = 3 });
            Assert.Equal(1, task.CurrentValue);
            Assert.False(task.Complete);

            // The widget is built on a hand-made hierarchy. It shows the task's title, Wolf, and
            // keeps the done sprite off while the task is incomplete.
            var widget = new RequirementTaskWidget<RequirementTaskModel>(task, Hierarchy());
            Assert.Equal("Wolf", widget.Hierarchy.titleLabel.text);
            Assert.False(widget.Hierarchy.doneSprite.gameObject.activeSelf);

            // The update sets the value to 3, which is the need. That completes the task and turns
            // on the done sprite of the widget already bound to it.
            server_.Push("requirements_update", JsonNode.Parse("""{"requirements_update": [{"requirement_id": "KILL_MOB", "key1": 1, "value": 3}]}""").AsObject());
            Assert.True(boot.FramesUntil(() => task.Complete), boot.Output);
            Assert.Equal(3, task.CurrentValue);
            Assert.True(widget.Hierarchy.doneSprite.gameObject.activeSelf);
        }
    }

    [Fact]
    public void ABooleanTaskIsDoneOnceItHasAnyValueAndAnUpdateOfAnotherObjectLeavesItAlone()
    {
        using (var boot = BootSynced<RequirementController>())
        {
            var controller = Shared.Get<RequirementController>();
            var zone = controller.GetTaskModel(new StoreLotDisplayRequirementsEntries { RequirementId = "IN_MAP_ZONE", Key1 = 4, Value = 1 });
            // IN_MAP_ZONE on key 4 is a boolean task: it stays unmet until any value arrives for
            // that key.
            Assert.False(controller.CheckRequirement(new StoreLotDisplayRequirementsEntries { RequirementId = "IN_MAP_ZONE", Key1 = 4, Value = 1 }));

            // Neither entry matches this task: one has the right id with key 5, the other has key
            // 4 with another id. Both the id and the key must match.
            server_.Push("requirements_update", JsonNode.Parse("""{"requirements_update": [{"requirement_id": "IN_MAP_ZONE", "key1": 5, "value": 1}, {"requirement_id": "KILL_MOB", "key1": 4, "value": 1}]}""").AsObject());
            boot.Frames(5);
            Assert.False(zone.Complete);

            server_.Push("requirements_update", JsonNode.Parse("""{"requirements_update": [{"requirement_id": "IN_MAP_ZONE", "key1": 4, "value": 1}]}""").AsObject());
            Assert.True(boot.FramesUntil(() => zone.Complete), boot.Output);
            Assert.Equal("Reach a zone", controller.GetItemTitle(zone));
        }
    }

    [Fact]
    public void TheScenarioTablesLoadAndEachQuestScenarioGetsItsActivateAndCancelRequirements()
    {
        using (var boot = new Boot())
        {
            // Waits until the controller exists and quest scenario 1 has cancel requirements,
            // which are filled in after the tables load.
            Assert.True(boot.FramesUntil(() => Shared.TryGet(out ScenariosPermanentController controller) && ScenarioContentMap.QuestScenarios[1].cancelRequirements != null), boot.Output);
            var hunt = ScenarioContentMap.QuestScenarios[1];
            Assert.True(hunt.hasRequirements);
            Assert.Equal("KILL_MOB", Assert.Single(hunt.activateRequirements).RequirementId);
            Assert.Equal(1f, Assert.Single(hunt.cancelRequirements).Value);
            Assert.Equal(4, Assert.Single(ScenarioContentMap.QuestScenarios[2].activateRequirements).Key1);
            Assert.Equal(1, ScenarioContentMap.QuestScenarioList[1].ScId);
        }
    }

    private static RequirementTaskWidgetHierarchy Hierarchy()
    {
        // Builds only the three parts the widget reads. SetParent with false keeps each part's
        // local transform under the root.
        var hierarchy = new GameObject("RequirementTaskWidget").AddComponent<RequirementTaskWidgetHierarchy>();
        hierarchy.titleLabel   = new GameObject("title").AddComponent<UILabel>();
        hierarchy.doneSprite   = new GameObject("done").AddComponent<UISprite>();
        hierarchy.undoneSprite = new GameObject("undone").AddComponent<UISprite>();
        foreach (var part in new Component[] { hierarchy.titleLabel, hierarchy.doneSprite, hierarchy.undoneSprite })
            part.transform.SetParent(hierarchy.transform, false);
        return hierarchy;
    }
}
