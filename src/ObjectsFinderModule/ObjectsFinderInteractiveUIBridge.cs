/*
 * Keeps interactive UI elements in step with the current finder path. On each PathChanged it
 * disposes the elements of objects that are no longer in the path and creates elements for visible
 * path nodes that have none yet, and a null path disposes everything. Elements are grouped per
 * finder object under the object's hash code, and the object's type decides which element ids are
 * created.
 */
using System.Collections.Generic;
using SolleTo;
using InteractiveUIModule;
using Pathfinding.Core;

namespace ObjectsFinderModule
{
    public class ObjectsFinderInteractiveUIBridge : SharedObject
    {
        private ObjectsFinderModel objectsFinderModel_;
        /// <summary>
        /// Maps a finder object's hash code to the UI element controllers created for it, so
        /// objects with equal hash codes share one list.
        /// </summary>
        private readonly Dictionary<int, List<UIElementController>> uiTasks_;
        private InteractiveUIController interactiveUIController_;

        /// <summary>
        /// A reused scratch list of keys to drop, because removing entries from uiTasks_ while
        /// enumerating it would throw.
        /// </summary>
        private readonly List<int> removedList = new List<int>();

        public ObjectsFinderInteractiveUIBridge()
        {
            uiTasks_ = new Dictionary<int, List<UIElementController>>();
        }

        public override void Init()
        {
            GetSharedObject(out objectsFinderModel_);
            GetSharedObject(out interactiveUIController_);
            objectsFinderModel_.PathChanged += HandlePathChanged;
        }

        public override void Dispose()
        {
            Clear();
            objectsFinderModel_.PathChanged -= HandlePathChanged;
        }

        private void Clear()
        {
            foreach (var kvp in uiTasks_)
            {
                foreach (var task in kvp.Value)
                    task.Dispose();
            }
            uiTasks_.Clear();
        }

        private void AddUIElements(FinderObject finderObject)
        {
            // Only these four types get elements, and a world map point gets two. Any other type
            // gets none, so it never gets an entry in uiTasks_.
            if (finderObject.ObjectType == ObjectsFinderConstants.FinderObjectType.WorldMapButton)
            {
                AddUIElement(finderObject, 19);
            }
            else if (finderObject.ObjectType == ObjectsFinderConstants.FinderObjectType.RadioButton)
            {
                AddUIElement(finderObject, 39);
            }
            else if (finderObject.ObjectType == ObjectsFinderConstants.FinderObjectType.WorldMapPoint)
            {
                AddUIElement(finderObject, 20);
                AddUIElement(finderObject, 23);
            }
            else if (finderObject.ObjectType == ObjectsFinderConstants.FinderObjectType.Recipe)
            {
                AddUIElement(finderObject, 10);
            }
        }

        private void RemoveElements(int finderObjectHashCode)
        {
            List<UIElementController> uiElements;
            if (!uiTasks_.TryGetValue(finderObjectHashCode, out uiElements))
                return;
            
            foreach (var ui in uiElements)
                ui.Dispose();
            // The entry is removed after its controllers are disposed, so the object gets fresh
            // elements if it comes back into the path.
            uiTasks_.Remove(finderObjectHashCode);
        }

        private void AddUIElement(FinderObject finderObject, int elementId)
        {
            UIElementController task = interactiveUIController_.CreateUIElementController(elementId, finderObject.ObjectId);
            // A null controller is skipped without creating an entry, so an object that got no
            // element is tried again on the next path change.
            if (task == null)
                return;

            List<UIElementController> uiElements;
            if (!uiTasks_.TryGetValue(finderObject.GetHashCode(), out uiElements))
            {
                uiElements = new List<UIElementController>();
                uiTasks_.Add(finderObject.GetHashCode(), uiElements);
            }
            uiElements.Add(task);
        }

        private void HandlePathChanged()
        {
            IPath<FinderObject> path = objectsFinderModel_.Path;
            if (path != null)
            {
                // remove unnecessary
                foreach (var kvp in uiTasks_)
                {
                    if (!path.Contains(kvp.Key))
                        removedList.Add(kvp.Key);
                }
                int len = removedList.Count;
                for (int i = 0; i < len; i++)
                    RemoveElements(removedList[i]);
                removedList.Clear();
                
                // add new
                len = path.Nodes.Count;
                for (int i = 0; i < len; i++)
                {
                    FinderObject finder = path.Nodes[i];
                    // Hidden nodes never receive UI elements, and nodes that already have an entry
                    // are not rebuilt.
                    if (finder.Hidden)
                        continue;

                    if (uiTasks_.ContainsKey(finder.GetHashCode()))
                        continue;

                    AddUIElements(finder);
                }
            }
            else
            {
                Clear();
            }
        }
    }
}
