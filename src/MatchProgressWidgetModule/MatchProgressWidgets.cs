/*
 * Post-match widgets: MonoBehaviour holders expose the NGUI parts of each prefab, and controllers
 * instantiate and fill them. A base controller puts its prefab in the container's left, center or
 * right slot according to align, sets the first label from langKey, and raises Clicked from the
 * first button. It sets gameObject in Build, so Build must run before SetActive. Each activation
 * calls OnActivate, which the two subclasses override to rebuild their contents: the player's
 * rating reward, or a set of maps to switch to. The module controller creates the manager only for
 * context 10.
 */
using System;
using System.Collections.Generic;
using BonusViewModule;
using SolleTo;
using SolleTo.Content;
using SolleTo.Infrastructure;
using HudSystem;
using MapsModule;
using NguiTools;
using PlayerModule.MyPlayer;
using PlayersRatingsModule;
using PrimeModule;
using PvpMapSelectionModule;
using RemoteDataModule;
using UnityEngine;

namespace MatchProgressWidgetModule
{
    public class MatchProgressWidgetContainerHierarchy : MonoBehaviour
    {
        public UIWidget left;
        public UIWidget center;
        public UIWidget right;
        public UIWidget readyHolder;
        public UIWidget container;
    }

    public class MatchResultLabelHierarchy : MonoBehaviour
    {
        public UILabel text;
        public UIWidget container;
    }

    public class MatchRewardsWidgetHierarchy : MonoBehaviour
    {
        public UIWidget container;
        public UITable table;
        public UILabel title;
    }

    public class SuggestedMapsWidget : MonoBehaviour
    {
        public UIWidget container;
        public UITable table;
        public UILabel title;
    }

    public class SuggestedMapWidget : MonoBehaviour
    {
        public UIWidget container;
        public UILabel label;
        public UITexture icon;
        public UIButton button;
    }

    public class MatchProgressWidgetController : IDisposable
    {
        /// <summary>
        /// The manager shows the widget exactly when the current stage is in this list, unless
        /// isQuitButton applies.
        /// </summary>
        public List<MatchProgressWidgetsManager.Stage> stages;
        public MatchProgressWidgetsManager.WidgetType type;
        public MatchProgressWidgetsManager.Align align;
        public string prefabName;
        public string langKey;
        /// <summary>
        /// When set, the widget stays hidden while the tutorial disables quitting, whatever the
        /// stage.
        /// </summary>
        public bool isQuitButton;

        /// <summary>
        /// Null until Build instantiates the prefab, and still null if align matched no slot.
        /// </summary>
        public GameObject gameObject;

        public event Action Clicked;

        /// <summary>
        /// Showing re-runs OnActivate every time, so subclasses rebuild their contents on each
        /// show. Hiding only deactivates.
        /// </summary>
        public void SetActive(bool active)
        {
            gameObject.SetActive(active);

            if (active)
            {
                OnActivate();
            }
        }

        public virtual void Dispose()
        {
            // Drops every subscriber, including the manager's callback added in Add.
            Clicked = null;
        }

        public void Build(MatchProgressWidgetContainerHierarchy hierarchy)
        {
            UIWidget widget;
            UnityEngine.Vector3 position;
            UIWidget.Pivot pivot;

            // Every slot gets a zero local position; only the pivot differs, so the prefab sits at
            // the bottom-left, bottom-centre or bottom-right of its slot.
            switch (align)
            {
                case MatchProgressWidgetsManager.Align.Left:
                    widget = hierarchy.left;
                    pivot = UIWidget.Pivot.BottomLeft;
                    position = new Vector3(0f, 0f, 0f);
                    break;

                case MatchProgressWidgetsManager.Align.Center:
                    widget = hierarchy.center;
                    pivot = UIWidget.Pivot.Bottom;
                    position = new Vector3(0f, 0f, 0f);
                    break;

                case MatchProgressWidgetsManager.Align.Right:
                    widget = hierarchy.right;
                    pivot = UIWidget.Pivot.BottomRight;
                    position = new Vector3(0f, 0f, 0f);
                    break;

                default:
                    return;
            }

            PrefabsManagerNGUI gameObjectsManager = Shared.Get<PrefabsManagerNGUI>(10);
            Transform widgetTransform = gameObjectsManager.InstantiateNGUIIn<Transform>(prefabName, widget.gameObject);
            gameObject = widgetTransform.gameObject;

            // Only the first UILabel found gets the localised text. With a null or empty key the
            // prefab's own text stays.
            if (!string.IsNullOrEmpty(langKey))
            {
                UILabel label = gameObject.GetComponentInChildren<UILabel>();
                label.text = Localisations.Get(langKey);
            }

            UIWidget parentWidget = widgetTransform.GetComponent<UIWidget>();
            // Pivot and position are applied only when the prefab root itself carries a UIWidget.
            if (parentWidget != null)
            {
                parentWidget.pivot = pivot;
                widgetTransform.localPosition = position;
            }

            // Only the first UIButton in the prefab is wired to Clicked, and its collider is
            // resized to fit the widget.
            UIButton button = gameObject.GetComponentInChildren<UIButton>();
            if (button != null)
            {
                ButtonSet.Up(button, HandleClick, ButtonSetGroup.InWindow);

                UIWidget widget1 = button.GetComponent<UIWidget>();
                widget1.ResizeCollider();
            }
        }

        protected virtual void OnActivate()
        {}

        private void HandleClick()
        {
            // Widgets added with a null callback, such as the rewards and suggested-maps panels,
            // have no subscribers here.
            Clicked.SafeInvoke();
        }
    }

    public class RewardsMatchProgressWidgetController : MatchProgressWidgetController
    {
        private List<BonusItemWidget> bonusWidgets_;
        private MatchRewardsWidgetHierarchy hierarchy_;
        /// <summary>
        /// Starts at 3 and is replaced from the ratings model on each activation. AddWidget passes
        /// it to every money and experience item.
        /// </summary>
        private int context_ = 3;

        public override void Dispose()
        {
            ClearBonusWidgets();
            base.Dispose();
        }

        /// <summary>
        /// Any previous items are disposed first. The panel hides itself if its hierarchy component
        /// is missing, if there is no reward, or if the reward yields no items.
        /// </summary>
        protected override void OnActivate()
        {
            ClearBonusWidgets();

            if (bonusWidgets_ == null)
            {
                bonusWidgets_ = new List<BonusItemWidget>();
            }

            hierarchy_ = gameObject.GetComponent<MatchRewardsWidgetHierarchy>();
            if (hierarchy_ == null)
            {
                gameObject.SetActive(false);
                return;
            }

            PlayersRatingsModel playersRatingModel = Shared.Get<PlayersRatingsModel>();
            TopRewardMessage reward = playersRatingModel.myPlayerRatingModel.reward;
            context_ = playersRatingModel.Context;

            if (reward == null)
            {
                gameObject.SetActive(false);
                return;
            }

            if (reward.money > 0)
            {
                // The money type becomes the item id as a string. Experience needs no id.
                AddWidget("MONEY", reward.moneyType.ToString(), reward.money);
            }

            if (reward.exp > 0)
            {
                AddWidget("EXP", null, reward.exp);
            }

            if (reward.chestArtikulId.HasValue)
            {
                // A chest is always a single item keyed by its artikul id. It is built inline with
                // the model's context, not through AddWidget.
                var item = new InventoryModule.BonusItem("ARTIKUL", reward.chestArtikulId.Value.ToString(), 1, 0, 0);
                var widget = new BonusItemWidget(item, hierarchy_.table.gameObject, playersRatingModel.Context);
                bonusWidgets_.Add(widget);
            }

            // A reward with money 0, exp 0 and no chest id reaches here with an empty list, so the
            // panel is hidden instead of showing just a title.
            if (bonusWidgets_.Count == 0)
            {
                gameObject.SetActive(false);
                return;
            }

            hierarchy_.title.text = Localisations.Get("UI_Your_Reward");
            hierarchy_.table.repositionNow = true;
        }

        private void AddWidget(string bonusTypeId, string id, int count)
        {
            var item = new InventoryModule.BonusItem(bonusTypeId, id, count, 0, 0);
            var widget = new BonusItemWidget(item, hierarchy_.table.gameObject, context_);
            bonusWidgets_.Add(widget);
        }

        /// <summary>
        /// Disposes each widget but keeps the list, so OnActivate can reuse it.
        /// </summary>
        private void ClearBonusWidgets()
        {
            if (bonusWidgets_ == null)
            {
                return;
            }

            foreach (BonusItemWidget widget in bonusWidgets_)
            {
                widget.Dispose();
            }

            bonusWidgets_.Clear();
        }
    }

    public class SuggestedMapsMatchProgressWidgetController : MatchProgressWidgetController
    {
        private SuggestedMapsWidget hierarchy_;
        private List<SuggestedMapWidget> widgets_;
        private PrimeModel primeModel_;
        private LocationModel locationModel_;
        private MyPlayerModel myPlayerModel_;
        private PvpMapSelectionController pvpMapSelectionController_;

        public SuggestedMapsMatchProgressWidgetController()
        {
            Shared.Get(out primeModel_);
            Shared.Get(out locationModel_);
            Shared.Get(out myPlayerModel_);
            Shared.Get(out pvpMapSelectionController_);
        }

        public override void Dispose()
        {
            ClearWidgets();
            base.Dispose();
        }

        protected override void OnActivate()
        {
            ClearWidgets();

            if (widgets_ == null)
            {
                widgets_ = new List<SuggestedMapWidget>();
            }

            hierarchy_ = gameObject.GetComponent<SuggestedMapsWidget>();
            if (hierarchy_ == null)
            {
                gameObject.SetActive(false);
                return;
            }

            // Makes two separate draws. One map goes on the widget labelled as a random pick with
            // the random icon, and up to two more are listed under their own titles. If the calls
            // return [5] and [7, 9], three buttons appear: random (going to 5), 7 and 9.
            List<int> randomMaps = PvpMapSelectionModel.SelectRandomMaps(primeModel_.gameMode.maps,
                                                                         myPlayerModel_.model.experience.Level,
                                                                         locationModel_.MapId,
                                                                         1);

            if (randomMaps.Count > 0)
            {
                CreateWidget(randomMaps[0], true);
            }

            List<int> suggestedMaps = PvpMapSelectionModel.SelectRandomMaps(primeModel_.gameMode.maps,
                                                                            myPlayerModel_.model.experience.Level,
                                                                            locationModel_.MapId,
                                                                            2);

            for (int i = 0; i < suggestedMaps.Count; i++)
            {
                CreateWidget(suggestedMaps[i], false);
            }

            // No widgets means every chosen id was missing from the maps content, or nothing was
            // chosen, so the panel hides.
            if (widgets_.Count == 0)
            {
                gameObject.SetActive(false);
                return;
            }

            hierarchy_.title.text = Localisations.Get("UI_GameType_ChangeMap");
            // The table reposition is deferred through OnNextUpdate, whereas the rewards panel
            // sets repositionNow directly.
            UnityEvent.OnNextUpdate(hierarchy_.table.Reposition, 2);
        }

        private void ClearWidgets()
        {
            if (widgets_ == null)
            {
                return;
            }

            foreach (SuggestedMapWidget widget in widgets_)
            {
                UnityEngine.Object.Destroy(widget.gameObject);
            }

            widgets_.Clear();
        }

        private void CreateWidget(int mapId, bool randomIcon)
        {
            MapsEntries map;
            // Ids missing from the maps content are skipped silently, so fewer buttons than chosen
            // maps can appear.
            if (!MapsModuleContentMap.Maps.TryGetValue(mapId, out map))
            {
                return;
            }

            string randomIconName = null;
            string mapIconPath = null;

            // A random-pick button takes both the atlas sprite name and the file path from the
            // icon entry. If the icon table or the entry is missing, both stay null. A normal map
            // uses only its picture path.
            if (randomIcon)
            {
                IconsEntries icon;
                if (SolleToContentMap.Icons != null &&
                    SolleToContentMap.Icons.TryGetValue(PvpMapSelectionContentMap.PvpMapSelectionModule.randomMapSmallIcon, out icon))
                {
                    randomIconName = icon.AtlasSpriteName;
                    mapIconPath = icon.GetFullFilePath();
                }
            }
            else if (!string.IsNullOrEmpty(map.Picture))
            {
                mapIconPath = map.GetFullPicturePath();
            }

            PrefabsManagerNGUI nguiManager = Shared.Get<PrefabsManagerNGUI>(10);
            NguiManager stackDrawer = Shared.Get<NguiManager>();

            var widget = nguiManager.InstantiateNGUIIn<SuggestedMapWidget>(PrefabNamesNgui.SuggestedMapWidget, hierarchy_.table.gameObject);
            stackDrawer.SetIconSprite(widget.icon, randomIconName, mapIconPath, true, 1f);
            // The delegate captures this call's mapId, so each button goes to its own map. The
            // random button goes to the map drawn at activation.
            ButtonSet.Up(widget.button, delegate { SelectMap(mapId); }, ButtonSetGroup.InWindow);
            widget.label.text = randomIcon ? Localisations.Get("UI_GameType_SelectRandomMap") : map.Title;

            widgets_.Add(widget);
        }

        private void SelectMap(int mapId)
        {
            pvpMapSelectionController_.TryGoToMap(mapId, null);
        }
    }

    public class MatchProgressWidgetModuleController : ModuleController
    {
        public override ModuleControllerPriority Priority
        {
            // After the HighLogic table controller, whose window the manager attaches to.
            get { return ModuleControllerPriority.LowLogic; }
        }

        public const int CONTEXT = 10;

        /// <summary>
        /// Any context other than CONTEXT is ignored, so the manager exists only in context 10.
        /// </summary>
        public override void Init(int context)
        {
            if (context != CONTEXT)
            {
                return;
            }

            Shared.Add<MatchProgressWidgetsManager>(context);
        }
    }
}
