/*
 * Holds the current finder path, announces every change to it, and picks the path node to head for
 * on the loaded map.
 */
using System;
using Pathfinding.Core;

namespace ObjectsFinderModule
{
    public class ObjectsFinderModel : SharedObject
    {
        public event Action PathChanged;

        private LocationModel locationModel_;

        private IPath<FinderObject> path_;
        /// <summary>
        /// The event fires on every assignment, even when the same path is set again.
        /// </summary>
        public IPath<FinderObject> Path { get { return path_; } set { path_ = value; PathChanged.SafeInvoke(); } }

        public ObjectsFinderModel() {}

        public override void Init()
        {
            GetSharedObject(out locationModel_);
        }

        public bool TryGetCurrentMapPathFinderObject(out FinderObject finder)
        {
            finder = null;
            if (path_ == null)
                return false;

            // Scans from the end so the last visible node on the loaded map wins. Example: with
            // nodes A (map 1), B (map 2) and C (map 1, hidden) and map 1 loaded, C and B are
            // skipped and A is returned.
            for (int i = path_.Nodes.Count - 1; i >= 0; i--)
            {
                if (path_.Nodes[i].Hidden)
                    continue;
                
                var node = path_.Nodes[i];
                if (locationModel_.MapId == node.MapId)
                {
                    finder = node;
                    return true;
                }
            }
            return false;
        }
    }
}
