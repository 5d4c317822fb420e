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
        public readonly ProjectilesModule.ProjectileTarget projectileTarget = new ProjectilesModule.ProjectileTarget();
        public readonly PlayerTintModel tint = new PlayerTintModel();

        /// <summary>
        /// The items it wears by slot; a mob's come from its entries.
        /// </summary>
        public EquipmentModule.PlayerEquipmentModel equipment;

        /// <summary>
        /// A mob's own model; null for a player.
        /// </summary>
        public ISimpleMobModel mob;

        /// <summary>
        /// The player's components (nickname tag, fx ...), made by the holder of the location's players.
        /// </summary>
        public TaggedComponentsModule.ComponentsHolder components;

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
            equipment = new EquipmentModule.PlayerEquipmentModel(this);
        }

        public event Action<HealthChangedArgs> HealthChanged;

        public event Action<int> SelectedArtikulChanged;

        /// <summary>
        /// Raised by an action that stops whatever the player is doing.
        /// </summary>
        public event Action InterruptingAction;

        public PlayerType Type { get; private set; }

        public bool IsMyPlayer { get; private set; }

        /// <summary>
        /// Set once the model is dropped from the location.
        /// </summary>
        public bool Disposed { get; private set; }

        /// <summary>
        /// Raised when the player's team in a match changes.
        /// </summary>
        public event Action SideChanged;

        private int side_;

        public int Side
        {
            get { return side_; }
            set
            {
                if (side_ == value)
                    return;
                side_ = value;
                SideChanged.SafeInvoke();
            }
        }

        public bool IsMob
        {
            get { return Type == PlayerType.Mob; }
        }

        public Vector3 Position { get; set; }

        /// <summary>
        /// The facing, as Euler angles.
        /// </summary>
        public Vector3 Rotation { get; set; }

        /// <summary>
        /// The head's pitch (x) and yaw (y) apart from the body's facing.
        /// </summary>
        public Vector3 HeadRotation { get; set; }

        /// <summary>
        /// Where the eyes are: the body's height over the feet (1 while the body has none).
        /// </summary>
        public Vector3 EyesPosition
        {
            get { return Position + Vector3.up * (graphics.BodyModel != null && graphics.BodyModel.height > 0f ? graphics.BodyModel.height : 1f); }
        }

        public event Action PositionChanged;

        /// <summary>
        /// Places the player and raises PositionChanged; interpolated says the view may move there
        /// smoothly.
        /// </summary>
        public void SetPosition(Vector3 position, Vector3 rotation, bool interpolated = false)
        {
            Position = position;
            Rotation = rotation;
            PositionChanged?.Invoke();
        }

        /// <summary>
        /// A mob's: its attack-collision effects, its gender and body kind; the server's presence
        /// report, the owner's clock (ms) and the action last received.
        /// </summary>
        public FxEntries[] attackCollisionFx;
        public int gender;
        public BodyType BodyType { get; set; }
        public OnlineStatus onlineStatus;
        public int clientTime;
        public int networkAction;

        /// <summary>
        /// The context of the per-frame services the player's components use.
        /// </summary>
        public int SharedContext
        {
            get { return (int) GameContext.Game; }
        }

        /// <summary>
        /// Set by the server's death; a dead player is no target. Turning true fires Died, turning
        /// false again Respawned.
        /// </summary>
        public bool IsDead
        {
            get { return isDead_; }
            set
            {
                var died = value && !isDead_;
                var respawned = !value && isDead_;
                isDead_ = value;
                if (died)
                {
                    Died.SafeInvoke();
                }
                if (respawned)
                {
                    Respawned.SafeInvoke();
                }
            }
        }

        private bool isDead_;

        public event Action Died;

        public event Action Respawned;

        /// <summary>
        /// What the player means to do (GlobalVars.WillType).
        /// </summary>
        public int Will { get; set; }

        /// <summary>
        /// The cast action under way, 0 for none.
        /// </summary>
        public int CastAction { get; private set; }

        /// <summary>
        /// The action the player ends up doing; a cast gives CAST, anything else ends it.
        /// </summary>
        public event Action<PlayerActionArgs> ResultAction;

        public void SetCastAction(int castActionId)
        {
            CastAction = castActionId;
            Will = GlobalVars.WillType.CAST;
            ResultAction.SafeInvoke(new PlayerActionArgs { willAction = Will, resultAction = GlobalVars.WillType.CAST });
        }

        public void ResetCastAction()
        {
            CastAction = 0;
        }

        /// <summary>
        /// A knockback: direction, force and whether a ranged weapon gave it.
        /// </summary>
        public event Action<Vector3, float, bool> PushPlayer;

        public void InvokePushPlayer(Vector3 direction, float force, bool ranged)
        {
            PushPlayer.SafeInvoke(direction, force, ranged);
        }

        public int HealthCurrent { get; private set; }

        public int ArmorCurrent { get; private set; }

        /// <summary>
        /// The full health and armour: the most the player has had, unless set (a mob's from its entry).
        /// </summary>
        public int HealthMax { get; set; }

        public int ArmorMax { get; set; }

        /// <summary>
        /// Who dealt the last damage, if known.
        /// </summary>
        public PlayerModel AttackerId { get; set; }

        /// <summary>
        /// Aiming through the weapon's sight; AimingChanged fires on a change.
        /// </summary>
        public bool Aiming
        {
            get { return aiming_; }
            set
            {
                if (aiming_ != value)
                {
                    aiming_ = value;
                    AimingChanged.SafeInvoke(value);
                }
            }
        }

        private bool aiming_;

        public event Action<bool> AimingChanged;

        public readonly BuffsModule.PlayerBuffsModel buffs = new BuffsModule.PlayerBuffsModel();

        public StatsModule.PlayerStatsModel stats;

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
            HealthMax = Math.Max(HealthMax, newHealth);
            ArmorMax = Math.Max(ArmorMax, newArmor);
            HealthChanged.SafeInvoke(new HealthChangedArgs
            {
                currentHealth = newHealth,
                currentArmor = newArmor,
                damage = Math.Max(lost, 0),
                damagedInCombat = reason == HealthChangeReason.Attacked,
                reason = reason
            });
        }

        public void InvokeInterruptingAction()
        {
            InterruptingAction.SafeInvoke();
        }

        /// <summary>
        /// Drops the components and the graphics; the local player's model, which the next location
        /// takes again, is not disposed.
        /// </summary>
        public void Dispose()
        {
            Disposed = !IsMyPlayer;
            components?.Dispose();
            graphics.Dispose();
        }

        public override string ToString()
        {
            return string.Format("PlayerModel {0} ({1}): position {2}, health {3}, armor {4}, artikul {5}",
                persId, nickname, Position, HealthCurrent, ArmorCurrent, SelectedArtikul);
        }
    }
}
