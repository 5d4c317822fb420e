/*
 * Adds PlayerThermalImagingComponent to a ComponentsHolder only for tag 14; every other tag adds
 * nothing.
 */
using PlayerModule;
using PlayerModule.MyPlayer;
using TaggedComponentsModule;

namespace ThermalImagingModule
{
    public class ThermalImagingPlayerComponentAssigner : ComponentAssigner
    {
        public ThermalImagingPlayerComponentAssigner()
        {
        
        }

        public override void Init(ComponentsHolder holder, int tag)
        {
            switch (tag)
            {
                case 14:
                {
                    holder.AddComponent<PlayerThermalImagingComponent>();
                    break;
                }
            }
        }
    }
}
