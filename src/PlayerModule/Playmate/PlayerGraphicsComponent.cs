using System;
using GraphicsLoaderModule;
using TaggedComponentsModule;

namespace PlayerModule.Playmate
{
    /// <summary>
    /// A component of a player that works with its graphics: the holder's owner is the player's
    /// model.
    /// </summary>
    public abstract class PlayerGraphicsComponent : IComponent, IDisposable
    {
        protected PlayerModel playerModel_;
        protected GraphicsAnimatorBundle graphics_;

        public float LoadPriority { get; set; }

        public void SetHolder(ComponentsHolder holder)
        {
            playerModel_ = (PlayerModel) holder.Owner;
            graphics_ = playerModel_.graphics;
        }

        public virtual void Init()
        {
        }

        public abstract void Dispose();
    }
}
