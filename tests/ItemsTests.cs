/*
 * Asking the craft controller to show an artikul opens the goal item window with the item's title,
 * price and set-goal button. That button adds or removes an artikul goal in the goals manager and
 * closes the window, so the same button toggles the goal on each reopening. A tutorial designation
 * lock hides both goal buttons. The last test reads SELECT_MIRAVEX against the artikul held in the
 * player model.
 */
using CraftModule;
using GoalsModule;
using HudSystem;
using PlayerModule.MyPlayer;
using SolleTo.Requirements;
using Xunit;

/// <summary>
/// The item windows through the start: the goal item window, opened the way the code opens an item,
/// sets and unsets the item as the goal; the take item window raises Taken; the requirement on the
/// selected artikul.
/// </summary>
public class ItemsTests
{
    [Fact]
    public void TheGoalItemWindowSetsAndUnsetsTheItemAsTheGoalAndOffersItsLot()
    {
        using (var boot = new Boot())
        {
            var goals = Shared.Get<GoalsManager>();
            var window = GuiModuleHolder.Get<GoalItemWindow>();
            Shared.Get<CraftController>().ShowCraftItemWindow(20);
            // One frame lets the window build its labels before they are read.
            boot.Frames(1);
            Assert.Equal("Pickaxe", HostUi.Find("FUICraftItemWindow").GetComponent<UILabel>().text);
            Assert.StartsWith("300 ", HostUi.Find("GoalBuyButton").GetComponent<UILabel>().text);
            Assert.Equal("Goal set", HostUi.Find("UISetGoalButton").GetComponent<UILabel>().text);

            // After the click the goal is looked up by type and artikul id 20, the same pair the
            // window was opened with.
            Assert.True(HostUi.Click("UISetGoalButton"));
            boot.Frames(1);
            var goal = goals.FindGoal(GoalType.Artikul, 20);
            Assert.NotNull(goal);
            Assert.False(window.Visible);

            // Reopening for artikul 20 shows "Goal unset", since the goal now exists, and the
            // second click removes it.
            Shared.Get<CraftController>().ShowCraftItemWindow(20);
            boot.Frames(1);
            Assert.Equal("Goal unset", HostUi.Find("UISetGoalButton").GetComponent<UILabel>().text);
            Assert.True(HostUi.Click("UISetGoalButton"));
            boot.Frames(1);
            Assert.Null(goals.FindGoal(GoalType.Artikul, 20));
            Assert.False(window.Visible);

            // Removing the window from the holder destroys its hierarchy a frame later. The check
            // uses == null because Unity's overloaded equality reports a destroyed object as null,
            // which Assert.Null would not detect.
            GuiModuleHolder.Remove(window);
            boot.Frames(1);
            Assert.True(window.Hierarchy == null);
        }
    }

    [Fact]
    public void TheGoalButtonsHideWhileTheTutorialLocksTheGoalAndTheBuyButtonWithoutALot()
    {
        using (var boot = new Boot())
        {
            Shared.Get<LastCraftGame.TutorialPermanentController>().ChangeDesignationDisabled = true;
            Shared.Get<CraftController>().ShowCraftItemWindow(10);
            boot.Frames(1);
            Assert.Equal("Pistol", HostUi.Find("FUICraftItemWindow").GetComponent<UILabel>().text);
            // With ChangeDesignationDisabled set, Find returns null for both buttons while the
            // window itself still shows the pistol's title.
            Assert.Null(HostUi.Find("UISetGoalButton"));
            Assert.Null(HostUi.Find("GoalBuyButton"));
        }
    }

    [Fact]
    public void TheSelectedArtikulRequirementIsMetByTheArtikulInHandAndNamedByIt()
    {
        using (var boot = new Boot())
        {
            Assert.True(Shared.Get<RequirementModel>().TryGetRequirement("SELECT_MIRAVEX", out var requirement));
            Shared.Get<MyPlayerModel>().model.SelectedArtikul = 10;
            // TryGetValue gives 1 for the artikul in hand (10) and 0 for any other (20), so the
            // requirement is met only by the selected artikul.
            Assert.True(requirement.TryGetValue(10, out var value));
            Assert.Equal(1, value);
            requirement.TryGetValue(20, out value);
            Assert.Equal(0, value);
            Assert.Equal("Pistol", requirement.GetItemTitle(10));
        }
    }
}
