/*
 * Adds a PlayerCastActionComponent to the holder only when the tag is 9; any other tag adds
 * nothing.
 */
using TaggedComponentsModule;

namespace CastActionsModule
{
    internal class CastActionPlayerComponentAssigner : ComponentAssigner
    {
        public override void Init(ComponentsHolder holder, int tag)
        {
            switch (tag)
            {
                case 9:
                    holder.AddComponent<PlayerCastActionComponent>();
                    break;
            }
        }
    }
}
