/*
 * UI widget for unlock requirements. Build places it under a parent, and Init and Add feed it
 * requirements; CanAddEqualRequierment reports whether another equal requirement may be added.
 * SetDetailAction registers a callback for detail requests.
 */
using InventoryModule;
using System;
using UnityEngine;

namespace CreativeModeModule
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
