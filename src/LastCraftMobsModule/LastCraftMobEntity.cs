/*
 * Builds a mob from its configured entries: stats, equipment slots and the selected weapon come
 * from mob_.Entries, and behavior comes from a LastCraftBehaviorController. Outside view mode,
 * each position update also realigns the mob to the ground.
 */
using LastCraftMobsModule.AI;
using MobsModule;
using PlayerModule;
using StatsModule;

namespace LastCraftMobsModule
{
    public class LastCraftMobEntity : MobEntity
    {
        public LastCraftMobEntity(PlayerModel model, bool viewMode = false) : base(model, viewMode)
        { }

        protected override void InitStats()
        {
            // A new stats model replaces any previous one, so stats come only from the entries; a
            // null Stats array leaves it empty.
            model_.stats = new PlayerStatsModel(model_);

            if (mob_.Entries.Stats != null)
                for (var i = 0; i < mob_.Entries.Stats.Length; i++)
                {
                    var statEntry = mob_.Entries.Stats[i];
                    var stat = model_.stats.GetOrAddStat(statEntry.StatId);
                    stat.Set(statEntry.Value, statEntry.ValuePct);
                }
        }

        protected override void InitEquipment()
        {
            MobItemsEntries[] entries = mob_.Entries.Items;
            if (model_.equipment == null)
                model_.equipment = new EquipmentModule.PlayerEquipmentModel(model_);

            for (int i = 0; i < entries.Length; i++)
            {
                // Slot keys are entry indices as strings; the third entry goes to slot "2".
                model_.equipment.ItemChanged(i.ToString(), entries[i].ArtikulId);
            }
        }

        protected override void InitWeapons()
        {
            // Scanning backwards selects the last ranged weapon, or index 0 if none is ranged. For
            // example, [melee, ranged, melee] selects index 1. An empty array selects nothing.
            for (var i = mob_.Entries.Weapons.Length - 1; i >= 0; i--)
            {
                var weapon = mob_.Entries.Weapons[i];

                if (i == 0 || (weapon.Artikul != null && weapon.Artikul.ranged))
                {
                    mob_.SelectedWeapon = weapon.Id;
                    break;
                }
            }
        }

        protected override void InitBehaviors()
        {
            var behaviorController = new LastCraftBehaviorController(model_);
            BehaviorController = behaviorController;
            behaviorController.SetBehavior(mob_.BehaviorEntry);
        }

        public override void UpdateSelfPosition()
        {
            base.UpdateSelfPosition();
            // The cast requires InitBehaviors to have installed a LastCraftBehaviorController.
            if (!viewMode_)
                ((LastCraftBehaviorController) BehaviorController).AlignByGroundPosition(false, false);
        }
    }
}
