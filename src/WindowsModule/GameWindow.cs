using System;
using DG.Tweening;
using HudSystem;
using NguiTools;
using SolleTo.Infrastructure;
using UnityEngine;

namespace WindowsModule
{
    /// <summary>
    /// A window: a BasicWindowHierarchy frame (PrefabNamesNGUI.UIWindow) under the safe area that the
    /// subclass fills with SetContent. WindowsManager shows, stacks and hides it; the frame stays
    /// inactive while the window is closed.
    /// </summary>
    public abstract class GameWindow : GuiModlule
    {
        /// <summary>
        /// Where the frame's panel stands and how opaque it is when the window is in front.
        /// </summary>
        public struct InitialState
        {
            public Vector3 position;
            public float alpha;
        }

        protected PrefabsManagerNGUI prefabsManager;
        protected NguiManager nguiManager;
        protected WindowsManager windowsManager;

        public Tween tween;
        public int minimumDepth;
        public bool closable;
        public bool CloseOnEsc;
        public bool HeavyGraphics;
        public bool NoBlurBack;

        /// <summary>
        /// The HUD state asked for while this window is in front (-1 for none).
        /// </summary>
        public int HudState = -1;
        public int ExclusiveGroup = WindowExclusiveGroup.None;

        public event EventHandler<BoolEventArguments> ViewChanged;
        public event EventHandler<BoolEventArguments> IsFrontChanged;
        public event Action AnimationCompleted;
        public event Action MissClick;

        protected GameWindow(bool closable = true, bool closeOnEsc = true)
        {
            Shared.Get(out prefabsManager, (int) GameContext.Game);
            Shared.Get(out nguiManager);
            Shared.Get(out windowsManager);
            this.closable = closable;
            CloseOnEsc = closeOnEsc;

            prefabsManager.Load(PrefabHolders.WindowsModule);
            Hierarchy = prefabsManager.InstantiateNGUIIn<BasicWindowHierarchy>(PrefabNamesNGUI.UIWindow, nguiManager.SafeArea.gameObject);
            Hierarchy.ActivateCloseButton(closable);
            ButtonSet.Up(Hierarchy.closeButton, Close, ButtonSetGroup.InWindow);
            Initial = new InitialState { position = Hierarchy.panel.transform.localPosition, alpha = Hierarchy.panel.alpha };
            Conteiner.SetActive(false);
        }

        /// <summary>
        /// A window known by its number (nothing reads the number yet).
        /// </summary>
        protected GameWindow(int id, bool closable = true, bool closeOnEsc = true) : this(closable, closeOnEsc)
        {
        }

        protected GameWindow(GameWindows id, bool closable = true) : this((int) id, closable)
        {
        }

        public BasicWindowHierarchy Hierarchy { get; private set; }

        public GameObject Conteiner
        {
            get { return Hierarchy.gameObject; }
        }

        public InitialState Initial { get; private set; }

        /// <summary>
        /// Set by WindowsManager as it opens and closes the window.
        /// </summary>
        public bool Visible { get; set; }

        public bool IsFront { get; private set; }

        /// <summary>
        /// Puts the content into the frame's container, stretched over it when asked, with the
        /// frame's backgrounds shown or hidden.
        /// </summary>
        public void SetContent(Transform content, bool stretchWidth = true, bool stretchHeight = true,
            bool background = true, bool additionalBackground = false)
        {
            content.SetParent(Hierarchy.container.transform, false);
            var widget = content.GetComponent<UIWidget>();
            if (widget != null && (stretchWidth || stretchHeight))
            {
                widget.SetAnchor(Hierarchy.container.gameObject,
                    stretchWidth ? 0f : 0.5f, 0, stretchHeight ? 0f : 0.5f, 0,
                    stretchWidth ? 1f : 0.5f, 0, stretchHeight ? 1f : 0.5f, 0);
            }
            Hierarchy.backbround.gameObject.SetActive(background);
            Hierarchy.additionalBackbround.gameObject.SetActive(additionalBackground);
        }

        /// <summary>
        /// Brings the window to the front if it is closed.
        /// </summary>
        public void Open()
        {
            if (!Visible)
            {
                windowsManager.ToggleWindow(this);
            }
        }

        public void ReportIsFrontChanged(bool isFront)
        {
            IsFront = isFront;
            if (IsFrontChanged != null)
            {
                IsFrontChanged(this, new BoolEventArguments(isFront));
            }
        }

        public void ReportViewChanged()
        {
            if (ViewChanged != null)
            {
                ViewChanged(this, new BoolEventArguments(Visible));
            }
        }

        public void InvokeAnimationCompleted()
        {
            AnimationCompleted.SafeInvoke();
        }

        /// <summary>
        /// A click beside the window's content (on its background or the backdrop).
        /// </summary>
        public void InvokeMissClick()
        {
            MissClick.SafeInvoke();
        }

        /// <summary>
        /// Closes the window if it is open, then destroys the frame with its content.
        /// </summary>
        public override void Dispose()
        {
            Close();
            tween?.Kill(false);
            if (Hierarchy != null)
            {
                UnityEngine.Object.Destroy(Hierarchy.gameObject);
            }
        }

        protected void GetSharedObject<T>(out T sharedObject) where T : ISharedObject
        {
            Shared.Get(out sharedObject);
        }

        private void Close()
        {
            if (Visible)
            {
                windowsManager.ToggleWindow(this);
            }
        }
    }
}
