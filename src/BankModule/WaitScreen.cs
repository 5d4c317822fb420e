/*
 * Builds a wait overlay inside the NGUI safe area from the bank prefabs and shows or hides it,
 * keeping the current state in Visible. It starts hidden. Dispose releases the roller and destroys
 * the created object.
 */
using System;
using PrefabManagerNGUI = NguiTools.PrefabsManagerNGUI;
using NguiManager = NguiTools.NguiManager;
using GameObjectUtils = SolleTo.Utils.Unity.GameObjectUtils;
using UnityEngine;


namespace BankModule
{
    public class WaitScreen : IDisposable
    {
        public bool Visible { get; private set; }

        public WaitScreen(PrefabManagerNGUI prefabsManager, NguiManager nguiManager)
        {
            prefabsManager.Load(PrefabHolders.BankPrefabsHolder);
            hierarchy_ = prefabsManager.InstantiateNGUIIn<WaitScreenHierarchy>(PrefabNamesNGUI.UIWaitScreen, nguiManager.SafeArea.gameObject);
            hierarchy_.widget.SetAnchor(nguiManager.SafeArea.gameObject);
            hierarchy_.title.text = Localisations.Get("UI_Wait_Please");
            // A high panel depth keeps the overlay drawn above NGUI panels with lower depth.
            hierarchy_.panel.depth = 1999;
            roller_ = new UiRoller(hierarchy_.roller);

            Show(false);
        }
        
        public void Show(bool show)
        {
            Visible = show;
            GameObjectUtils.SwitchActive(hierarchy_.gameObject, show);
        }

        /// <summary>
        /// Setting hierarchy_ to null makes a repeated Dispose skip the destroy step.
        /// </summary>
        public void Dispose()
        {
            roller_.Dispose();
            if (hierarchy_ != null)
            {
                UnityEngine.Object.Destroy(hierarchy_.gameObject);
                hierarchy_ = null;
            }
        }

        private WaitScreenHierarchy hierarchy_;
        private UiRoller roller_;
    }
}
