/*
 * Contract for one requirement widget. It is built under a parent GameObject and initialized from
 * a requirement entry, and it exposes CanAddEqualRequierment alongside Add for equal requirements.
 * It reports completion, init and visibility state, and routes detail requests through an Action.
 */
using GuiDialogSystem.Loader;
using UnityEngine;
using InventoryModule;
using System;

namespace LastCraftGame
{
    public interface ICompleteTaskItemWidget
    {
        UIWidget GetUiWidget();
        string GetPrefabName();
        void Build(GameObject parent);
        string RequirementType();
        void Init(ArtikulUnlockRequirementsEntries requirement);
        void SetDetailAction(Action<bool, string, Transform> onDetail);
        bool CanAddEqualRequierment();
        void Add(ArtikulUnlockRequirementsEntries requirement);
        void Update();
        bool IsComplete();
        bool IsInited();
        void Show();
        void Hide();
        bool IsShow();
    }
}
