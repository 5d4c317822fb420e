using System.Collections.Generic;

namespace TaggedComponentsModule
{
    /// <summary>
    /// The components of one tagged thing: every ComponentAssigner adds its own for each tag, then
    /// they are initialised in ascending LoadPriority.
    /// </summary>
    public class ComponentsHolder
    {
        private static List<ComponentAssigner> assigners_;

        private readonly List<IComponent> components_ = new List<IComponent>();

        public ComponentsHolder(params int[] tags) : this(null, tags)
        {
        }

        /// <summary>
        /// The components of an owner (a player's model), which they read when their holder is set.
        /// </summary>
        public ComponentsHolder(object owner, params int[] tags)
        {
            Owner = owner;
            if (assigners_ == null)
            {
                assigners_ = AssemblyScanner.CreateInstances<ComponentAssigner>();
            }
            foreach (int tag in tags)
            {
                foreach (ComponentAssigner assigner in assigners_)
                {
                    assigner.Init(this, tag);
                }
            }
            components_.Sort((a, b) => a.LoadPriority.CompareTo(b.LoadPriority));
            foreach (IComponent component in components_)
            {
                component.Init();
            }
        }

        public object Owner { get; private set; }

        /// <summary>
        /// Disposes the components that need it.
        /// </summary>
        public void Dispose()
        {
            foreach (IComponent component in components_)
            {
                (component as System.IDisposable)?.Dispose();
            }
            components_.Clear();
        }

        public T AddComponent<T>() where T : IComponent, new()
        {
            var component = new T();
            component.SetHolder(this);
            components_.Add(component);
            return component;
        }
    }
}
