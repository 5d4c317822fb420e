/*
 * Holds a result path as a node list plus its length. Contains compares nodes by hash code only,
 * so distinct nodes with equal hash codes both match. ToString prints one node per line followed
 * by the length.
 */
using System.Collections.Generic;
using System.Text;

namespace Pathfinding.Core {
	public class Path<T> : IPath<T> where T : IWorldNode {
		public Path(IList<T> nodes, float length) {
			Nodes = nodes;
			Length = length;
		}

		public IList<T> Nodes { get; private set; }
		public float Length { get; private set; }

		public bool Contains(int hashCode) {
			for (int i = 0; i < Nodes.Count; ++i) {
				if (Nodes[i].GetHashCode() == hashCode)
					return true;
			}
			return false;
		}

		public override string ToString() {
			StringBuilder resultBuilder = new StringBuilder();

			for (int i = 0; i < Nodes.Count; ++i) {
				var node = Nodes[i];
				resultBuilder.AppendLine(node.ToString());
			}

			resultBuilder.AppendLine(string.Format("Path length = {0}", Length));

			return resultBuilder.ToString();
		}
	}
}
