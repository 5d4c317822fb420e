using PlayerModule;

namespace MobsModule.AI
{
    /// <summary>
    /// What a mob's behaviours follow: the player it talks to, null when none.
    /// </summary>
    public class AIModel
    {
        public PlayerModel DialogueTargetPlayer { get; set; }
    }
}
