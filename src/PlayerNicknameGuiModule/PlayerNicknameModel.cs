/*
 * Holds the display state for one player's nickname label and turns changes into flags the view
 * can act on. Nickname and level changes set dirtyText, and health and armor changes set
 * dirtyValue. Each setter does nothing when the new value equals the old one. Six visibility flags
 * are combined by AND into Visible, which raises VisibleChanged when it flips. Entry, InConflict
 * and ForceFullNickNameEnable decide whether the health and armor bars are enabled.
 */
using System;
using UnityEngine;

namespace PlayerNicknameGuiModule
{
    public class PlayerNicknameModel
    {
        /// <summary>
        /// Set by Nickname and Level changes, by becoming visible and by every stats visibility
        /// recalculation; nothing in this class clears it.
        /// </summary>
        public bool dirtyText;
        /// <summary>
        /// Set by Health and Armor changes and by the same two events as dirtyText.
        /// </summary>
        public bool dirtyValue;
        public string persId;

        public Vector3[] raycastPositions;
        public Vector3 screenPosition;
        public Vector3 worldPosition;

        private float armor_;
        private bool armorEnabled_;
        private PlayerModule.PlayerDisplayEntries entry_;
        private float health_;
        private bool healthEnabled_;
        private bool inConflict_;
        private int level_;
        private string nickname_;
        private bool visible_;

        /// <summary>
        /// All six start false, so Visible stays false until every one of them has been set true.
        /// </summary>
        private bool visibleByAnchor_;
        private bool visibleByConflict_;
        private bool visibleByKnownPosition_;
        private bool visibleByLoadingStatus_;
        private bool visibleByLogic_;
        private bool visibleByRaycast_;

        private bool forceFullNickNameEnable_;

        public float Armor
        {
            get { return armor_; }
            set
            {
                // Uses exact float comparison: assigning 50f over 50f leaves dirtyValue untouched,
                // while any other difference, however small, sets it.
                if(armor_ != value)
                {
                    armor_ = value;
                    dirtyValue = true;
                }
            }
        }

        public bool ArmorEnabled { get { return armorEnabled_; } }

        public PlayerModule.PlayerDisplayEntries Entry
        {
            get { return entry_; }
            set
            {
                // Compared by reference, so reassigning the same entry object does not recompute
                // stats visibility. Edits made inside the entry are not picked up until another
                // trigger runs.
                if(!ReferenceEquals(entry_, value))
                {
                    entry_ = value;
                    UpdateStatsVisibility();
                }
            }
        }

        public float Health
        {
            get { return health_; }
            set
            {
                if(health_ != value)
                {
                    health_ = value;
                    dirtyValue = true;
                }
            }
        }

        public bool HealthEnabled { get { return healthEnabled_; } }

        public bool InConflict
        {
            get { return inConflict_; }
            set
            {
                if(inConflict_ != value)
                {
                    inConflict_ = value;
                    UpdateStatsVisibility();
                }
            }
        }

        public int Level
        {
            get { return level_; }
            set
            {
                if(level_ != value)
                {
                    level_ = value;
                    dirtyText = true;
                }
            }
        }

        public string Nickname
        {
            get { return nickname_; }
            set
            {
                if(nickname_ != value)
                {
                    nickname_ = value;
                    dirtyText = true;
                }
            }
        }

        public bool Visible
        {
            get { return visible_; }
            set
            {
                if(visible_ != value)
                {
                    visible_ = value;

                    // Only the hidden-to-shown transition marks both parts dirty, so the newly
                    // attached view redraws everything; hiding leaves the flags as they are.
                    if(visible_)
                    {
                        dirtyValue = true;
                        dirtyText = true;
                    }

                    // Raised after the field is updated, so handlers reading Visible see the new
                    // value; the controller uses this to take or return a pooled view.
                    VisibleChanged.SafeInvoke();
                }
            }
        }

        public bool VisibleByAnchor
        {
            get { return visibleByAnchor_; }
            set
            {
                if(visibleByAnchor_ != value)
                {
                    visibleByAnchor_ = value;
                    UpdateVisibility();
                }
            }
        }

        public bool VisibleByConflict
        {
            get { return visibleByConflict_; }
            set
            {
                if(visibleByConflict_ != value)
                {
                    visibleByConflict_ = value;
                    UpdateVisibility();
                }
            }
        }

        public bool VisibleByKnownPosition
        {
            get { return visibleByKnownPosition_; }
            set
            {
                if(visibleByKnownPosition_ != value)
                {
                    visibleByKnownPosition_ = value;
                    UpdateVisibility();
                }
            }
        }

        public bool VisibleByLoadingStatus
        {
            get { return visibleByLoadingStatus_; }
            set
            {
                if(visibleByLoadingStatus_ != value)
                {
                    visibleByLoadingStatus_ = value;
                    UpdateVisibility();
                }
            }
        }

        public bool VisibleByLogic
        {
            get { return visibleByLogic_; }
            set
            {
                if(visibleByLogic_ != value)
                {
                    visibleByLogic_ = value;
                    UpdateVisibility();
                }
            }
        }

        public bool VisibleByRaycast
        {
            get { return visibleByRaycast_; }
            set
            {
                if(visibleByRaycast_ != value)
                {
                    visibleByRaycast_ = value;
                    UpdateVisibility();
                }
            }
        }

        public bool ForceFullNickNameEnable
        {
            get { return forceFullNickNameEnable_; }
            set
            {
                if(forceFullNickNameEnable_ != value)
                {
                    forceFullNickNameEnable_ = value;
                    UpdateStatsVisibility();
                }
            }
        }

        private void UpdateStatsVisibility()
        {
            // A global default of 1 or the force flag enables both bars without reading Entry.
            // Otherwise Entry must already be assigned, since its fields are read.
            if(PlayerModule.PlayerContentMap.PlayerEntity.showHealthBarByDefault == 1 || forceFullNickNameEnable_)
            {
                healthEnabled_ = true;
                armorEnabled_ = true;
            }
            else
            {
                // Health and armor always share one value. In conflict FightHealthVisible decides,
                // otherwise CalmHealthVisible does; for example, inConflict true with
                // FightHealthVisible 0 turns both off.
                healthEnabled_ = armorEnabled_ = inConflict_ ? Entry.FightHealthVisible == 1 : Entry.CalmHealthVisible == 1;
            }

            dirtyText = true;
            dirtyValue = true;
        }

        private void UpdateVisibility()
        {
            // For example, five flags true and VisibleByConflict false gives false, and the setter
            // fires VisibleChanged only if that differs from the current value. A direct
            // assignment to Visible is overwritten the next time any flag changes.
            Visible = visibleByKnownPosition_ && visibleByLogic_ && visibleByAnchor_ && visibleByLoadingStatus_ && visibleByRaycast_ && visibleByConflict_;
        }

        public event Action VisibleChanged;
    }
}
