using System;
using GraphicsLoaderModule;
using UnityEngine;

namespace PlayerModule
{
    /// <summary>
    /// One player or mob: who it is, where it stands, its health and armour, what it holds, its
    /// skin, level and graphics. The sync and the server's pushes fill it; the events fire on
    /// changes.
    /// </summary>
    public class PlayerModel : IDisposable
    {
        public string persId;
        public string nickname;
        public IWeaponModel weapon;
        public readonly PlayerCombatModel combat = new PlayerCombatModel();
        public readonly GraphicsAnimatorBundle graphics = new GraphicsAnimatorBundle();
        public readonly PlayerExperienceModel experience = new PlayerExperienceModel();
        public readonly PlayerVisualModel visual = new PlayerVisualModel();
        public readonly PlayerVisibilityModel visibility = new PlayerVisibilityModel();
        public readonly PlayerConflictStatus conflictStatus = new PlayerConflictStatus();

        /// <summary>
        /// The visibility in force: the visibility model's.
        /// </summary>
        public PlayerVisibilityModel resultVisibility
        {
            get { return visibility; }
        }

        private int selectedArtikul_;

        public PlayerModel(PlayerType type, bool isMyPlayer)
        {
            Type = type;
            IsMyPlayer = isMyPlayer;
        }

        public event Action<HealthChangedArgs> HealthChanged;

        public event Action<int> SelectedArtikulChanged;

        /// <summary>
        /// Raised by an action that stops whatever the player is doing.
        /// </summary>
        public event Action InterruptingAction;

        public PlayerType Type { get; private set; }

        public bool IsMyPlayer { get; private set; }

        public bool IsMob
        {
            get { return Type == PlayerType.Mob; }
        }

        public Vector3 Position { get; set; }

        public int HealthCurrent { get; private set; }

        public int ArmorCurrent { get; private set; }

        public bool Aiming { get; set; }

        public int SkinId { get; set; }

        public int SelectedArtikul
        {
            get { return selectedArtikul_; }
            set
            {
                if (selectedArtikul_ != value)
                {
                    selectedArtikul_ = value;
                    SelectedArtikulChanged.SafeInvoke(value);
                }
            }
        }

        /// <summary>
        /// A null value keeps the current one. HealthChanged fires when either changes.
        /// </summary>
        public void SetHealth(HealthChangeReason reason, int? health, int? armor)
        {
            int newHealth = health ?? HealthCurrent;
            int newArmor = armor ?? ArmorCurrent;
            if (newHealth == HealthCurrent && newArmor == ArmorCurrent)
            {
                return;
            }
            // Example: 100 health and 20 armour down to 90 and 0 is a damage of 30.
            int lost = HealthCurrent + ArmorCurrent - newHealth - newArmor;
            HealthCurrent = newHealth;
            ArmorCurrent = newArmor;
            HealthChanged.SafeInvoke(new HealthChangedArgs
            {
                currentHealth = newHealth,
                currentArmor = newArmor,
                damage = Math.Max(lost, 0),
                damagedInCombat = reason == HealthChangeReason.Attacked
            });
        }

        public void InvokeInterruptingAction()
        {
            InterruptingAction.SafeInvoke();
        }

        /// <summary>
        /// Drops the graphics.
        /// </summary>
        public void Dispose()
        {
            graphics.Dispose();
        }

        public override string ToString()
        {
            return string.Format("PlayerModel {0} ({1}): position {2}, health {3}, armor {4}, artikul {5}",
                persId, nickname, Position, HealthCurrent, ArmorCurrent, SelectedArtikul);
        }
    }
}
