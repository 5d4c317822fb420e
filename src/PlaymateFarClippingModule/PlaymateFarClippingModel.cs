using PlayerModule;

namespace PlaymateFarClippingModule
{
    /// <summary>
    /// How far other players, and their equipment, are drawn; the player settings give the default.
    /// </summary>
    public class PlaymateFarClippingModel : SharedObject
    {
        public float MaxPlaymateDistance { get; set; }

        public float MaxPlaymateEquipmentDistance { get; set; }

        public override void OnDataLoaded()
        {
            RestoreToDefault();
        }

        public void RestoreToDefault()
        {
            MaxPlaymateDistance = PlayerContentMap.PlayerEntity.playerLODMaxDistance;
            MaxPlaymateEquipmentDistance = PlayerContentMap.PlayerEntity.EquipmentVisibleDistance;
        }
    }
}
