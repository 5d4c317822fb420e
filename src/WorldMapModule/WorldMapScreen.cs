/*
 * The world map window, which also acts as IWorldMapServices for its elements controller. The
 * constructor fills the service properties from the shared registry, loads the prefabs, builds the
 * hierarchy and the graphics pool, and only then creates the controller, passing itself as the
 * services. Elements are created once, on the first view change that finds the window visible.
 * Every view change also raises OnVisibleChanged, and icon clicks from the controller are
 * re-raised through IconClicked.
 */
using System;
using NguiTools;
using SolleTo.Infrastructure;
using UnityEngine;
using WindowsModule;

namespace WorldMapModule
{
    /// <summary>
    /// The world map window: the global map with every location's images, titles and icons, laid
    /// out by its elements controller when the window first shows.
    /// </summary>
    public class WorldMapScreen : GameWindow, IWorldMapServices
    {
        private readonly WorldMapElementsController elements_;
        private bool created_;

        public WorldMapScreen() : base(GameWindows.WorldMap)
        {
            // These services are set before the controller is created, since the controller is
            // handed this window to read them from.
            NguiManager = nguiManager;
            NguiFileManager = Shared.Get<NguiFileManager>();
            SpawnModelsHolder = Shared.Get<SpawnModelsHolder>(Contexts.WorldMap);
            UnityEvent = Shared.Get<UnityEvent>((int) GameContext.Game);

            prefabsManager.Load(PrefabHolders.WorldMapModule);
            // The icon selections take their prefabs from the world map context's manager.
            Shared.Get<PrefabsManagerNGUI>(Contexts.WorldMap).Load(PrefabHolders.WorldMapModule);
            Hierarhy = prefabsManager.InstantiateNGUIIn<UIWorldMapWindowHierarhy>(PrefabNamesNgui.WorldMapWindow, nguiManager.SafeArea.gameObject);
            SetContent(Hierarhy.transform);
            GraphicsPool = new WorldMapGraphicsPool(Hierarhy.mapHierarchyPool, prefabsManager);

            // Created last, once Hierarhy and GraphicsPool exist.
            elements_ = new WorldMapElementsController(Hierarhy.globalPanelMoveComponent, this);
            // The lambda reads IconClicked when a click happens, so subscribers added after
            // construction still receive it.
            elements_.IconClicked += entry => IconClicked.SafeInvoke(entry);
            ViewChanged += HandleViewChanged;
        }

        public event Action<bool> OnVisibleChanged;

        public event Action<WorldMapObjectsEntries> IconClicked;

        public UIWorldMapWindowHierarhy Hierarhy { get; private set; }

        public WorldMapElementsController Elements
        {
            get { return elements_; }
        }

        public NguiManager NguiManager { get; private set; }
        public NguiFileManager NguiFileManager { get; private set; }
        public WorldMapGraphicsPool GraphicsPool { get; private set; }
        public SpawnModelsHolder SpawnModelsHolder { get; private set; }
        public UnityEvent UnityEvent { get; private set; }

        public Bounds ScreenBounds
        {
            get
            {
                Vector3[] corners = nguiManager.SafeArea.worldCorners;
                // In NGUI, worldCorners holds bottom-left, top-left, top-right and bottom-right,
                // so 0 and 2 are opposite corners. Their midpoint is the centre and their
                // difference the size: (-2,-1) and (2,1) give centre (0,0) and size (4,2).
                return new Bounds((corners[0] + corners[2]) / 2f, corners[2] - corners[0]);
            }
        }

        public Vector2 GetIconCenterPosition(int entryId)
        {
            return elements_.GetIconCenterPosition(entryId);
        }

        /// <summary>
        /// No tutorial marks the world map in this build, so nothing is ever near.
        /// </summary>
        public bool HasTutorialElementNear(Vector3 position)
        {
            return false;
        }

        public override void Dispose()
        {
            ViewChanged -= HandleViewChanged;
            // The controller and the pool are disposed before the base window.
            elements_.Dispose();
            GraphicsPool.Dispose();
            base.Dispose();
        }

        private void HandleViewChanged(object sender, BoolEventArguments args)
        {
            if (Visible && !created_)
            {
                // The flag is set before the elements are built, so a view change raised during
                // creation cannot build them twice.
                created_ = true;
                elements_.CreateElements(null);
            }
            // Raised on every view change, on open as well as on close.
            OnVisibleChanged.SafeInvoke(Visible);
        }
    }
}
