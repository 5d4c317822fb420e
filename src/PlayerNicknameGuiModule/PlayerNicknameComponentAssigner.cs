/*
 * Hooks the nickname GUI into the tagged components: a holder initialised with tag 3 gets a
 * PlaymateNicknameGuiComponent, and any other tag adds nothing here.
 */
using TaggedComponentsModule;

namespace PlayerNicknameGuiModule
{
    /// <summary>
    /// Gives each player (tag 3) its nickname tag.
    /// </summary>
    internal class PlayerNicknameComponentAssigner : ComponentAssigner
    {
        public override void Init(ComponentsHolder holder, int tag)
        {
            switch (tag)
            {
                // Tag 3 is one of PlayerModelsHolder's PLAYER_TAGS, which that holder hands only
                // to models that are not mobs.
                case 3:
                    holder.AddComponent<PlaymateNicknameGuiComponent>();
                    break;
            }
        }
    }
}
