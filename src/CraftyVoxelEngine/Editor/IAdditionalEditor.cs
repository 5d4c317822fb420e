/*
 * Contract for a map editor tool that loads the items of a map id and saves them. Items are
 * GameObjects that can be selected, added at a position, deleted or moved to the ground. The
 * itemAdded event carries each added GameObject.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CraftyVoxelEngine.Editor
{
    public interface IAdditionalEditor
    {
        event Action<GameObject> itemAdded;

        GameObject SelectedItem { get; }

        bool IsAbleScale();
        bool IsAbleRotate();

        void UpdateSelectItem();

        int GetEditorType();

        void Load(int mapId);

        void SetEnabled(bool isEnable);

        void Save();

        bool SelectItem(GameObject obj);

        List<GameObject> GetItems();

        void AddItem(Vector3 position);

        void DeleteItem();

        void ToggleInfoWindow();

        void GetSelectedInfo(out string id, out string info);

        void OpenItemInWebBrowser();

        void MoveToGround();
    }
}
