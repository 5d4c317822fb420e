/*
 * Adds at most one player sound component to a ComponentsHolder per call, chosen by the integer
 * tag. Tag 3 adds actions sounds, 9 adds combat sounds and 5 adds animation sounds; any other tag
 * adds nothing.
 */
using PlayerModule.Sounds;
using TaggedComponentsModule;

namespace PlayerModule.MyPlayer
{
    public class PlayerSoundComponentAssigner : ComponentAssigner
    {
        public PlayerSoundComponentAssigner()
        {
        }

        public override void Init(ComponentsHolder holder, int tag)
        {
            switch (tag)
            {
                case 3:
                {
                    holder.AddComponent<PlayerActionsSoundComponent>();
                    break;
                }

                case 9:
                {
                    holder.AddComponent<PlayerCombatSoundComponent>();
                    break;
                }

                case 5:
                {
                    holder.AddComponent<PlayerSoundsAnimationComponent>();
                    break;
                }
            }
        }
    }
}
