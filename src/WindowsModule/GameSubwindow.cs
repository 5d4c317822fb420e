using System;
using HudSystem;
using NguiTools;
using SolleTo.Infrastructure;
using UnityEngine;

namespace WindowsModule
{
    /// <summary>
    /// A page of a tabbed window: its content (container) is shown while its tab is the active one
    /// and the window is visible. ViewChanged follows each change of Visible.
    /// </summary>
    public abstract class GameSubwindow : GuiModlule
    {
        protected PrefabsManagerNGUI prefabsManager_;
        protected NguiManager nguiManager_;

        public GameObject container;

        public event EventHandler<BoolEventArguments> ViewChanged;

        protected GameSubwindow()
        {
            Shared.Get(out prefabsManager_, (int) GameContext.Game);
            Shared.Get(out nguiManager_);
        }

        public bool Visible { get; private set; }

        public void SetVisible(bool visible)
        {
            if (Visible == visible)
            {
                return;
            }
            Visible = visible;
            container.SetActive(visible);
            ViewChanged.SafeInvoke(this, new BoolEventArguments(visible));
        }

        public override void Dispose()
        {
            if (container != null)
            {
                UnityEngine.Object.Destroy(container);
            }
        }
    }
}
