/*
 * Content item for one interactive input rule, holding integer codes read from content with
 * defaults of 0 or an empty title.
 */
using SolleTo;
using SolleTo.Content;

namespace InteractiveInputModule
{
    public class PlayerInteractiveEntries : ContentItem
    {
        public int Action { get; set; }

        public int EditorMode { get; set; }

        public int Id { get; set; }

        public int InHand { get; set; }

        public float LogicPriority { get; set; }

        public int LooksAt { get; set; }

        public int NearEnemies { get; set; }

        public int Place { get; set; }

        public int PlayerAction { get; set; }

        public int PvpMode { get; set; }

        public string Title { get; set; }

        public bool holdDelay;

        public bool holdInstant;

        public bool inCombatOnly;

        public bool inCreativeModeOnly;

        public bool meleeOnly;

        public bool rangedOnly;

        public bool voxelOnly;

        /// <summary>
        /// Sets intKey to the same id read into Id. PlayerAction codes are compared with
        /// PlayerInteractiveData.PlayerAction constants, e.g. in the wear validator. The bool flags
        /// are not read here.
        /// </summary>
        public override void Deserialize()
        {
            Id = TryGetInt("id", 0);
            intKey = Id;
            Title = TryGetString("title", string.Empty);
            LogicPriority = TryGetFloat("logic_priority", 0f);
            Action = TryGetInt("action", 0);
            Place = TryGetInt("place", 0);
            InHand = TryGetInt("in_hand", 0);
            EditorMode = TryGetInt("editor_mode", 0);
            PvpMode = TryGetInt("pvp_mode", 0);
            LooksAt = TryGetInt("looks_at", 0);
            NearEnemies = TryGetInt("near_enemies", 0);
            PlayerAction = TryGetInt("player_action", 0);
            base.Deserialize();
        }
    }
}
