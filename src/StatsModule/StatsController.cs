/*
 * Keeps the local player's speed and damage stats in step with movement speed and the selected
 * weapon. Init creates the player's stats model and subscribes to speed, damage and selected-item
 * changes. A change of selected item calls InvokeUpdate on the stats model, and the speed and
 * damage handlers set each stat's RealValue. OnDataLoaded edits display flags on the loaded
 * game-stat entries, and ClearStats resets both stats and sets their RealValue again.
 */
using UnityEngine;
using PlayerModule;
using InventoryModule;

namespace StatsModule
{
    public class StatsController : SharedObject
    {
        MyPlayer.MyPlayerModel myPlayerModel_;
        MyPlayerInput.MyPlayerInputModel myPlayerInputModel_;
        StatModel speedStat_;
        StatModel damageStat_;

        /// <summary>
        /// Must run before any handler fires, since every other method reads the two shared models
        /// fetched here. Stats are taken only after the stats model is replaced, so the handlers
        /// attach to the new model's stats.
        /// </summary>
        public override void Init()
        {
            // local client's player model and input model
            this.GetSharedObject(out myPlayerModel_);
            this.GetSharedObject(out myPlayerInputModel_);

            // players stats model
            myPlayerModel_.model.stats = new PlayerStatsModel(myPlayerModel_.model);
            myPlayerModel_.model.SelectedArtikulChanged += HandleSelectedArtikulChanged;

            // speed stat handling
            speedStat_ = myPlayerModel_.model.stats.GetOrAddStat(StatId.SPEED);
            speedStat_.Updated += HandleSpeedStatUpdated;

            // damage stat handling
            damageStat_ = myPlayerModel_.model.stats.GetOrAddStat(StatId.DAMAGE);
            damageStat_.Updated += HandleDamageStatUpdated;
        }

        public override void OnDataLoaded()
        {
            // GameStats is null until content is loaded, and then no entries are changed.
            if (PlayerContentMap.GameStats != null)
            {
                // add resist and elemental damage stats as secondary stats
                SetGameStatSecondary(StatId.RESIST_FIRE);
                SetGameStatSecondary(StatId.RESIST_ELECTRO);
                SetGameStatSecondary(StatId.RESIST_NUCLEAR);
                SetGameStatSecondary(StatId.DAMAGE_FIRE);
                SetGameStatSecondary(StatId.DAMAGE_ELECTRO);
                SetGameStatSecondary(StatId.DAMAGE_NUCLEAR);

                // set percent to false
                SetGameStatDisplayPercent(StatId.DAMAGE, false);
                SetGameStatDisplayPercent(StatId.SPEED, false);
            }
        }

        public override void Dispose()
        {
            if (myPlayerModel_.model != null)
            {
                myPlayerModel_.model.SelectedArtikulChanged -= HandleSelectedArtikulChanged;
            }
		}

        void HandleSpeedStatUpdated()
        {
            // A percent stat becomes a fraction: Value 20 gives speedBoost 0.2, and with moveSpeed
            // 5 RealValue is 5 * 1.2 = 6. A flat value gives no boost, so RealValue equals
            // moveSpeed.
            myPlayerModel_.speedBoost = speedStat_.IsPercentValue ? (speedStat_.Value / 100.0f) : 0.0f;
            speedStat_.RealValue = myPlayerInputModel_.moveSpeed * (1.0f + myPlayerModel_.speedBoost);
        }

        public void ClearStats()
        {
            // The boost is zeroed first so that RealValue falls back to plain moveSpeed after
            // Reset.
            myPlayerModel_.speedBoost = 0.0f;
            if (speedStat_ != null)
            {
                speedStat_.Reset();
                speedStat_.RealValue = myPlayerInputModel_.moveSpeed * (1.0f + myPlayerModel_.speedBoost);
            }

            if (damageStat_ != null)
            {
                damageStat_.Reset();
                // Calling the handler directly sets RealValue again from the currently selected
                // weapon.
                HandleDamageStatUpdated();
            }
        }

        void HandleDamageStatUpdated()
        {
            ArtikulsEntries weapon = InventoryModuleController.GetWeapon(myPlayerModel_.model.SelectedArtikul);
            if (weapon != null)
            {
                // A zero or negative bonus is ignored, and the weapon's base damage is used.
                if (damageStat_.Value <= 0.0f)
                {
                    damageStat_.RealValue = weapon.damage;
                }
                else
                {
                    // With weapon damage 40, a 15 percent stat gives 40 + 6 = 46, while a flat
                    // stat of 15 gives 55. The result is rounded to a whole number.
                    float realValue = weapon.damage + (damageStat_.IsPercentValue ? (weapon.damage * damageStat_.Value / 100.0f) : damageStat_.Value);
                    damageStat_.RealValue = Mathf.Round(realValue);
                }
            }
            else
            {
                // With no weapon found, damage is zero.
                damageStat_.RealValue = 0.0f;
            }
        }

        void HandleSelectedArtikulChanged(int artikulId)
        {
            // The selected weapon feeds the damage calculation, so a change of weapon asks the
            // stats model for an update.
            myPlayerModel_.model.stats.InvokeUpdate();
        }

        void SetGameStatSecondary(string statId, bool secondary = true)
        {
            GameStatsEntries entry;
            // Ids missing from GameStats are skipped without error.
            if (PlayerContentMap.GameStats.TryGetValue(statId, out entry))
            {
                entry.secondary = secondary;
            }
        }

        void SetGameStatDisplayPercent(string statId, bool displayPercent)
        {
            GameStatsEntries entry;
            if (PlayerContentMap.GameStats.TryGetValue(statId, out entry))
            {
                entry.displayPercent = displayPercent;
            }
        }
    }
}
