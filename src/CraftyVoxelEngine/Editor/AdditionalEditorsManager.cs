/*
 * Keeps a list of additional editors, switches among them one at a time, sends hotkeys and panel
 * actions to the active one, and passes their events on to listeners. OnDataLoaded must run before
 * the other calls, because it fetches the shared managers, registers the F3 and F6 hotkeys,
 * subscribes to per-frame updates and creates the parent object for item titles. Each frame,
 * UnityUpdate puts back the selected item's stored rotation or scale when the active editor
 * forbids changing it. The first time ToggleMode switches the mode on, it builds the panel view.
 * The view listens to toggled and itemSelected to show itself and fill its labels, and its buttons
 * and hotkeys call back into the manager.
 */
using System;
using System.Collections.Generic;
using SolleTo.Infrastructure;
using HudSystem;
using NguiTools;
using UnityEngine;

namespace CraftyVoxelEngine.Editor
{
    public class AdditionalEditorsManager : SharedObject
    {
        public event Action<bool> toggled;
        public event Action<IAdditionalEditor> editorEnabled;
        public event Action<GameObject> itemAdded;
        public event Action<string, string> itemSelected;
        public event Action selectedItemDeleted;

        /// <summary>
        /// Editors in the order they were added; activeEditorIndex_ indexes into this list.
        /// </summary>
        private readonly List<IAdditionalEditor> editors_ = new List<IAdditionalEditor>();
        public IAdditionalEditor CurrentEditor
        {
            get { return activeEditor_; }
        }
        public DeveloperVoxelEditorController DeveloperEditorController { get; set; }

        private VoxelAdditionalEditorPanelView panelView_;
        private bool isEnable_;
        public bool IsEnable { get { return isEnable_; } }
        /// <summary>
        /// -1 means no editor is active. It is set to -1 in OnDataLoaded, on Load, and when
        /// ChangeEditor steps past the last editor.
        /// </summary>
        private int activeEditorIndex_;
        private IAdditionalEditor activeEditor_;
        /// <summary>
        /// The object last selected with success through SelectItem; UnityUpdate works on it only
        /// while it is non-null.
        /// </summary>
        private GameObject currentSelectedItem_;
        /// <summary>
        /// Rotation and scale recorded when the item was selected; UnityUpdate writes them back to
        /// cancel edits the active editor does not allow.
        /// </summary>
        private Vector3 defaultSelectedItemRotation_;
        private Vector3 defaultSelectedItemScale_;
        /// <summary>
        /// Created in OnDataLoaded under the NGUI safe area; every title made by CreateObjectTitle
        /// is placed under it.
        /// </summary>
        private GameObject titlesParent_;
        private PrefabsManagerNGUI prefabsManagerNgui_;
        private CameraManager cameraManager_;
        private UnityEvent unityEvent_;
        private KeyboardInputManager inputManager_;
        protected NguiManager nguiManager_;

        public static void InitModule(int layer)
        {
            Shared.Add<AdditionalEditorsManager>(layer);
        }
       
        public override void OnDataLoaded()
        {
            base.OnDataLoaded();
            this.GetSharedObject(out prefabsManagerNgui_);
            this.GetSharedObject(out cameraManager_);
            this.GetSharedObject(out unityEvent_);
            this.GetSharedObject(out inputManager_);
            this.GetSharedObject(out nguiManager_);
           
            inputManager_.AddHotkey(KeyCode.F3, AddItem);
            inputManager_.AddHotkey(KeyCode.F6, MoveToGround);
            unityEvent_.Subscribe(UnityEventType.Update, UnityUpdate);
            // A plain object with zero position and unit scale, so titles placed under it are not
            // shifted or scaled by their parent.
            titlesParent_ = new GameObject();
            titlesParent_.transform.SetParent(nguiManager_.SafeArea.transform);
            titlesParent_.transform.position = Vector3.zero;
            titlesParent_.transform.localScale = Vector3.one;
            titlesParent_.name = "TitlesParent";
            activeEditorIndex_ = -1;
        }

        private void MoveToGround()
        {
            if(activeEditorIndex_ == -1)return;
            CurrentEditor.MoveToGround();
        }

        private void UnityUpdate()
        {
            // Runs every frame, but does nothing until an item is selected and an editor has been
            // enabled.
            if (currentSelectedItem_ != null && activeEditor_ != null)
            {
                if (!activeEditor_.IsAbleRotate())
                {
                    currentSelectedItem_.transform.localEulerAngles = defaultSelectedItemRotation_;
                }

                if (!activeEditor_.IsAbleScale())
                {
                    currentSelectedItem_.transform.localScale = defaultSelectedItemScale_;
                }

                activeEditor_.UpdateSelectItem();
            }
        }
        
        /// <summary>
        /// Builds the panel only once; later calls return early because panelView_ is kept until
        /// Dispose.
        /// </summary>
        private void BuildInfoPanel()
        {
            if (panelView_ != null) return;

            VoxelEditorHud hud;
            HudSystem.GuiModuleHolder.Get(out hud);
            panelView_ = new VoxelAdditionalEditorPanelView(Context);
            panelView_.Build(hud.Hierarchy.zonesInfoContainer.gameObject);
        }
        
        public void AddEditor(IAdditionalEditor editor)
        {
            this.editors_.Add(editor);
            // The manager re-raises each editor's itemAdded as its own, so listeners need only one
            // subscription.
            editor.itemAdded += HandleEditorOnItemAdded;
        }

        private void HandleEditorOnItemAdded(GameObject gameObject)
        {
            if (itemAdded != null) itemAdded(gameObject);
        }

        void DisableEditor(int index)
        {
            // -1 means nothing is active, so there is nothing to save or switch off.
            if (index == -1) return;
            IAdditionalEditor editor = this.editors_[index];
            // Clearing the selection first stops UnityUpdate from forcing the old item's transform
            // while the editor is off.
            currentSelectedItem_ = null;
            // The editor saves its state before it is disabled, so switching editors keeps its
            // changes.
            editor.Save();
            editor.SetEnabled(false);
            VoxelEditorHud hud;
            HudSystem.GuiModuleHolder.Get(out hud);
            hud.Hierarchy.editorTitleLabel.text = string.Empty;
        }

        void EnableEditor(int index)
        {
            activeEditorIndex_ = index;
            // Stepping past the end turns the cycle to "none active". With three editors,
            // ChangeEditor moves the index -1, 0, 1, 2, -1, 0.
            if (activeEditorIndex_ >= editors_.Count) activeEditorIndex_ = -1;
            if (activeEditorIndex_ == -1)return;
            
            activeEditor_ = this.editors_[index];
            activeEditor_.SetEnabled(true);
            editorEnabled.SafeInvoke(activeEditor_);
            int editorType = activeEditor_.GetEditorType();
            VoxelEditorHud hud;
            HudSystem.GuiModuleHolder.Get(out hud);
            hud.Hierarchy.editorTitleLabel.text = Editors.TypeToString(editorType);
        }
        
        /// <summary>
        /// With no editors there is nothing to cycle, so the call is ignored; a single editor
        /// goes on and off.
        /// </summary>
        public void ChangeEditor()
        {
            if (editors_.Count == 0) return;

            DisableEditor(activeEditorIndex_);
            activeEditorIndex_++;
            EnableEditor(activeEditorIndex_);
        }

        /// <summary>
        /// Flips the mode flag and builds the panel before raising toggled, so the panel view is
        /// already subscribed and can show itself on the first switch-on.
        /// </summary>
        public void ToggleMode()
        {
            if (editors_.Count == 0) return;
            isEnable_ = !isEnable_;
            if (isEnable_) BuildInfoPanel();
            toggled.SafeInvoke(isEnable_);
        }
        
        public void Load(int mapId)
        {
            // Disabling the active editor also saves it before the editors reload data for the new
            // map.
            if (activeEditorIndex_ != -1)
            {
                DisableEditor(activeEditorIndex_);
            }
            activeEditorIndex_ = -1;
            currentSelectedItem_ = null;
            // Every editor is told to load the map, not just the active one.
            foreach (IAdditionalEditor editor in editors_)
            {
                editor.Load(mapId);
            }
        }

        public override void Dispose()
        {
            // Unhooks the frame update first, then tears down the panel, detaches from and
            // disables each editor, and empties the list.
            unityEvent_.Unsubscribe(UnityEventType.Update, UnityUpdate);
            if(panelView_!=null) panelView_.Dispose();
            foreach (IAdditionalEditor editor in editors_)
            {
                editor.itemAdded -= HandleEditorOnItemAdded;
                editor.SetEnabled(false);
            }
            editors_.Clear();
            base.Dispose();
        }
        
        public void AddItem()
        {
            if (activeEditorIndex_ == -1) return;
            // Passes the developer controller's current key, converted with ToVector, as the place
            // for the new item; DeveloperEditorController must be set beforehand.
            CurrentEditor.AddItem(DeveloperEditorController.currentKey.ToVector());
        }

        public void DeleteItem()
        {
            // Needs the mode on and an editor active: after the cycle passes the last editor,
            // CurrentEditor still holds it.
            if (!isEnable_ || activeEditorIndex_ == -1) return;
            WindowsModule.DialogWindowManager dialogWindowManager;
            this.GetSharedObject(out dialogWindowManager);
            CurrentEditor.DeleteItem();
            // Sending empty id and info clears the panel labels, since the deleted item is no
            // longer selected.
            itemSelected.SafeInvoke(string.Empty,string.Empty);
            selectedItemDeleted.SafeInvoke();
        }

        public void ToggleInfoWindow()
        {
            if (activeEditorIndex_ == -1) return;
            CurrentEditor.ToggleInfoWindow();
        }

        /// <summary>
        /// Returns the selected object, or null when the active editor does not accept obj.
        /// </summary>
        public GameObject SelectItem(GameObject obj)
        {
            GameObject result = null;
            var success = CurrentEditor.SelectItem(obj);
            if (success){
                result = CurrentEditor.SelectedItem;
                // The transform at this moment becomes the reference that UnityUpdate restores for
                // locked rotation or scale.
                currentSelectedItem_ = result;
                defaultSelectedItemRotation_ = result.transform.localEulerAngles;
                defaultSelectedItemScale_ = result.transform.localScale;
            }
            else{
                currentSelectedItem_ = null;
            }

            string id, info;
            // The id and info are sent on success and on failure alike, so listeners always show
            // what the editor reports.
            CurrentEditor.GetSelectedInfo(out id, out info);
            itemSelected.SafeInvoke(id, info);
            return result;
        }

        public void OpenItemInWebBrowser()
        {
            if (activeEditorIndex_ == -1) return;
            CurrentEditor.OpenItemInWebBrowser();
        }

        /// <summary>
        /// Saves every registered editor, including inactive ones.
        /// </summary>
        public void SaveAll()
        {
            foreach (IAdditionalEditor editor in editors_)
            {
                editor.Save();
            }
        }
        
        /// <summary>
        /// The title follows target through the player camera and sits under titlesParent_, which
        /// OnDataLoaded must already have created.
        /// </summary>
        public UIObjectTitleHierarchy CreateObjectTitle(Transform target)
        {
            var title = prefabsManagerNgui_.InstantiateIn<UIObjectTitleHierarchy>(PrefabNamesNGUI.UIObjectTitle,
                titlesParent_.transform);
            title.followTarget.gameCamera = cameraManager_.PlayerCamera;
            title.followTarget.target = target;
            return title;
        }
    }

    public class VoxelAdditionalEditorPanelView : IDisposable
    {
        private PrefabsManagerNGUI prefabsManager_;
        private KeyboardInputManager inputManager_;
        private AdditionalEditorsManager additionalEditorsManager_;
        private UIVoxelAdditionalEditorPanelHierarchy hierarchy_;

        /// <summary>
        /// layer is the manager's Context. Only the prefabs manager is looked up with it; the input
        /// manager and the editors manager are fetched without a layer.
        /// </summary>
        public VoxelAdditionalEditorPanelView(int layer)
        {
            Shared.Get(out prefabsManager_, layer);
            Shared.Get(out inputManager_);
            // Prefab holders are loaded here, so Build can instantiate the panel prefab.
            prefabsManager_.Load(PrefabHolders.CraftyVoxelEngineEditorUiPrefabsHolder);
            Shared.Get(out additionalEditorsManager_);
            additionalEditorsManager_.toggled += HandleOnModeToggled;
            additionalEditorsManager_.itemSelected += HandleOnItemSelected;
        }

        /// <summary>
        /// Must run after the constructor. It creates the hierarchy that the toggle and selection
        /// handlers write to, and registers the F4, Delete and F5 hotkeys.
        /// </summary>
        public void Build(GameObject parent)
        {
            hierarchy_ =
                prefabsManager_.InstantiateNGUIIn<UIVoxelAdditionalEditorPanelHierarchy>(
                    PrefabNamesNGUI.UIVoxelAdditionalEditorPanel, parent);
            // Zero offsets anchor the panel widget to its parent on all sides.
            hierarchy_.widget.SetAnchor(parent, 0, 0, 0, 0);
            ButtonSet.Up(hierarchy_.windowButton, ToggleWindow,
                ButtonSetGroup.InWindow);
            inputManager_.AddHotkey(KeyCode.F4, ToggleWindow);
            ButtonSet.Up(hierarchy_.addButton, AddItem,  ButtonSetGroup.InWindow);
            ButtonSet.Up(hierarchy_.deleteButton, DeleteItem, ButtonSetGroup.InWindow);
            inputManager_.AddHotkey(KeyCode.Delete, DeleteItem);
            inputManager_.AddHotkey(KeyCode.F5, HandleOpenBrowser);
        }

        public void Dispose()
        {
            additionalEditorsManager_.toggled -= HandleOnModeToggled;
            additionalEditorsManager_.itemSelected -= HandleOnItemSelected;
            UnityEngine.GameObject.Destroy(this.hierarchy_.gameObject);
        }

        private void HandleOnModeToggled(bool enable)
        {
            hierarchy_.gameObject.SetActive(enable);
        }

        private void HandleOnItemSelected(string id, string info)
        {
            UILabel idLabel = this.hierarchy_.idLabel;
            UILabel nameLabel = this.hierarchy_.nameLabel;
            idLabel.text = id; nameLabel.text = info;
        }

        private void AddItem()
        {
            additionalEditorsManager_.AddItem();
        }

        private void DeleteItem()
        {
            // The editors mode must be on; the manager makes its own check too.
            if (!additionalEditorsManager_.IsEnable) return;
            
            additionalEditorsManager_.DeleteItem();
        }

        private void ToggleWindow()
        {
            additionalEditorsManager_.ToggleInfoWindow();
        }

        private void HandleOpenBrowser()
        {
            additionalEditorsManager_.OpenItemInWebBrowser();
        }
    }
}
