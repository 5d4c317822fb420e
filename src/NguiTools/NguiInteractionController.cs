/*
 * Finds what lies under a screen point on the UI by casting a ray from the UI camera and keeping
 * each hit game object that has no UIWidget or has a visible one. Init must run before any query,
 * because it fetches that camera through the shared NguiManager. GetGameObjects refills the single
 * ClickedList on every call. Both GetCompnent overloads run it, then return the first listed
 * object that carries a component of type T and passes an optional condition.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NguiTools
{
    public class NguiInteractionController : SharedObject
    {
        private readonly List<GameObject> _clickedList;
        private Camera _uiCamera;
        private NguiManager _nguiManager;

        public NguiInteractionController()
        {
            _clickedList = new List<GameObject>();
        }

        public List<GameObject> ClickedList { get { return _clickedList; } }

        public override void Init()
        {
            GetSharedObject(out _nguiManager);

            _uiCamera = _nguiManager.FullArea.UICamera.GetComponent<Camera>();
        }

        public override void Dispose()
        {
            _clickedList.Clear();
        }

        public void GetGameObjects(Vector2 position)
        {
            _clickedList.Clear();

            var ray = _uiCamera.ScreenPointToRay(position);

            // Only colliders within 32 units of the camera along the ray are hit. Unity does not
            // sort RaycastAll results, so the list order is not distance order.
            var hits = Physics.RaycastAll(ray, 32f);

            if (hits == null || hits.Length == 0)
            {
                return;
            }

            for (var i = 0; i < hits.Length; ++ i )
            {
                var go = hits[i].collider.gameObject;

                var widget = go.GetComponent<UIWidget>();

                if(widget != null && !widget.isVisible)
                    continue;

                _clickedList.Add(go);
            }
        }

        public bool GetCompnent<T>(Vector2 position, System.Func<T, Vector2, bool> condition, out T result) where T : MonoBehaviour
        {
            GetGameObjects(position);

            result = null;

            for (var i = 0; i < ClickedList.Count; ++ i)
            {
                result = ClickedList[i].GetComponent<T>();

                if (result != null)
                {
                    if (condition != null && !condition(result, position))
                        continue;

                    return true;
                }
            }

            return false;
        }

        public bool GetCompnent<T>(Vector2 position, out T result) where T : MonoBehaviour
        {
            return GetCompnent(position, null, out result);
        }
    }
}
