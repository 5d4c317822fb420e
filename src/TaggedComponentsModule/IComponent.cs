/*
 * Component contract: it receives its ComponentsHolder, initializes, and exposes a settable float
 * LoadPriority.
 */
using UnityEngine;

namespace TaggedComponentsModule
{
    public interface IComponent
    {
        void SetHolder(ComponentsHolder holder);
        void Init();
        float LoadPriority { get; set; }
    }
}
