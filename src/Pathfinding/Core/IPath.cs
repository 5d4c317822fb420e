namespace Pathfinding.Core
{
    using System.Collections.Generic;

    public interface IPath<T> where T : IWorldNode
    {
        IList<T> Nodes { get; }
        /// <summary>
        /// Length is a float and is separate from the number of entries in Nodes.
        /// </summary>
        float Length { get; }
        /// <summary>
        /// Whether a node with this hash code is on the path.
        /// </summary>
        bool Contains(int hashCode);
    }
}
