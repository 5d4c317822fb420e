using System;
using System.Collections.Generic;
using DG.Tweening;
using GuiElementsModule;
using HudSystem;
using NguiTools;
using SolleTo.Infrastructure;
using UnityEngine;

namespace WindowsModule
{
    /// <summary>
    /// A strip of tabs over pages (subwindows): a tab's button shows its page and hides the others.
    /// The pages are shown only while UpdateVisibility says the window is. The prefabs are the FUI
    /// ones when asked; stretched, the strip spans the width of what it is anchored to.
    /// </summary>
    public class TabsWidgetWithSubwindows : IDisposable
    {
        private const int TABS_HEIGHT = 90;

        private readonly PrefabsManagerNGUI prefabsManager_;
        private readonly List<GameSubwindow> subwindows_ = new List<GameSubwindow>();
        private readonly List<UIButton> tabs_ = new List<UIButton>();
        private readonly bool fui_;
        private readonly bool stretch_;
        private bool visible_;

        public TabsWidgetHierarchy hierarchy;

        /// <summary>
        /// Made under parent, or the safe area for null.
        /// </summary>
        public TabsWidgetWithSubwindows(GameObject parent, bool fui, bool stretch)
        {
            Shared.Get(out prefabsManager_, (int) GameContext.Game);
            fui_ = fui;
            stretch_ = stretch;
            prefabsManager_.Load(fui ? PrefabHolders.WindowsFUIModule : PrefabHolders.WindowsModule);
            hierarchy = prefabsManager_.InstantiateNGUIIn<TabsWidgetHierarchy>(fui ? PrefabNamesNgui.FUITabbedWindow : PrefabNamesNgui.UITabbedWindow,
                parent ?? Shared.Get<NguiManager>().SafeArea.gameObject);
        }

        public int ActiveTab { get; private set; }

        /// <summary>
        /// Puts the strip at the top of target; the pages go below it, this many units lower.
        /// </summary>
        public int SetAnchor(GameObject target)
        {
            hierarchy.tabsStrip.SetAnchor(target, 0f, 0, 1f, -TABS_HEIGHT, stretch_ ? 1f : 0f, 0, 1f, 0);
            return TABS_HEIGHT;
        }

        public T AddSubWindow<T>(string titleKey) where T : GameSubwindow, new()
        {
            var subwindow = new T();
            var index = subwindows_.Count;
            var tab = prefabsManager_.InstantiateNGUIIn<UIButton>(fui_ ? PrefabNamesNgui.FUITabButton : PrefabNamesNgui.UITabButton, hierarchy.tabsGrid.gameObject);
            tab.gameObject.name = "Tab" + index;
            tab.GetComponentInChildren<UILabel>(true).text = Localisations.Get(titleKey);
            ButtonSet.Up(tab, () => ActivateTab(index), ButtonSetGroup.InWindow);
            subwindows_.Add(subwindow);
            tabs_.Add(tab);
            hierarchy.tabsGrid.repositionNow = true;
            subwindow.container.SetActive(false);
            return subwindow;
        }

        public void ActivateTab(int index)
        {
            ActiveTab = index;
            for (var i = 0; i < tabs_.Count; i++)
            {
                ButtonsUtil.ChangeVisualState(tabs_[i], i == index);
            }
            UpdateVisibility(visible_);
        }

        /// <summary>
        /// Fades the tab's button out and in a few times, to draw the eye to it.
        /// </summary>
        public void BlinkTab(int index)
        {
            var widget = tabs_[index].GetComponent<UIWidget>();
            DOTween.To(() => widget.alpha, alpha => widget.alpha = alpha, 0.3f, 0.2f).SetLoops(4, LoopType.Yoyo);
        }

        public void UpdateVisibility(bool visible)
        {
            visible_ = visible;
            for (var i = 0; i < subwindows_.Count; i++)
            {
                subwindows_[i].SetVisible(visible && i == ActiveTab);
            }
        }

        public void Dispose()
        {
            foreach (var subwindow in subwindows_)
            {
                subwindow.Dispose();
            }
            subwindows_.Clear();
            UnityEngine.Object.Destroy(hierarchy.gameObject);
        }
    }
}
