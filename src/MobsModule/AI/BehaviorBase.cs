using PlayerModule;

namespace MobsModule.AI
{
    /// <summary>
    /// One behaviour of a mob, run each frame by its behaviour controller.
    /// </summary>
    public abstract class BehaviorBase
    {
        protected readonly PlayerModel model_;
        protected readonly MobModel mob_;

        protected BehaviorBase(PlayerModel model, string name)
        {
            model_ = model;
            mob_ = (MobModel) model.mob;
            Name = name;
        }

        public string Name { get; private set; }

        public void Update()
        {
            OnUpdate();
        }

        protected abstract void OnUpdate();
    }
}
