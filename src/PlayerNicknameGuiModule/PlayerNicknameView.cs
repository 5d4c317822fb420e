/*
 * Shows one player's floating nameplate: a nickname and level text pair plus health and armor
 * sliders, instantiated from an NGUI prefab under the panel of the shared PlayerNicknamesManager.
 * SetModel attaches a PlayerNicknameModel and marks it fully dirty. Update then copies the screen
 * position on every call, but rewrites sliders and text only while the model's dirty flags are
 * set, and clears them afterwards. The model is shared state, so whoever changes its values must
 * also set the matching flag. SetVisible(true) and Update both read the model, so one must be
 * attached first.
 */
using UnityEngine;
using SolleTo.Infrastructure;
using NguiTools;
using GuiElementsModule;

namespace PlayerNicknameGuiModule
{
    public class PlayerNicknameView : System.IDisposable
    {
        /// <summary>
        /// Wraps one slider and remembers its value while the slider is hidden, so a value set
        /// while disabled is written once the slider is enabled again.
        /// </summary>
        private class StatView
        {
            public UISlider slider;

            private float value_;
            private bool enabled_ = true;

            public bool Enabled
            {
                set
                {
                    if (enabled_ == value)
                        return;

                    enabled_ = value;
                    SetEnabled();
                }
            }

            private void SetEnabled()
            {
                if (enabled_)
                    slider.value = value_;
                slider.gameObject.SetActive (enabled_);
            }

            public float Value
            {
                set
                {
                    if (value_ == value)
                        return;
                    value_ = value;
                    SetValue();
                }
            }

            private void SetValue()
            {
                if (enabled_)
                    slider.value = value_;
            }
        }

        private StatView armor_;
        private StatView health_;
        private NicknameHierarchy hierarchy_;
        private PlayerNicknameModel model_;

        public PlayerNicknameView()
        {
            var mgr = Shared.Get<PlayerNicknamesManager>(SharedType.PerServer);
            var nguiMgr = Shared.Get<PrefabsManagerNGUI>(SharedType.PerServer);

            nguiMgr.Load(PrefabHolders.PlayerNicknamePrefabsHolder);
            hierarchy_ = nguiMgr.InstantiateNGUIIn<NicknameHierarchy>(PrefabNamesNgui.UINickname, mgr.Panel.gameObject);

            // The initializer assigns slider before Enabled, and that order matters: the Enabled
            // setter flips the flag from its default of true and immediately touches the slider,
            // which hides both bars until a model enables them.
            health_ = new StatView 
            { 
                slider = hierarchy_.healthSlider,
                Enabled = false
            };

            armor_ = new StatView 
            { 
                slider = hierarchy_.armorSlider,
                Enabled = false
            };

            // Starts hidden; passing false skips Update, so no model is needed yet.
            SetVisible(false);
        }

        public void SetModel(PlayerNicknameModel model)
        {
            model_ = model;
            
            if (null != model_)
            {
                model_.dirtyText = true;
                model_.dirtyValue = true;
            }
        }

        public void SetVisible(bool visible)
        {
            if (visible)
                Update();

            hierarchy_.gameObject.SetActive(visible);
        }

        public void Update()
        {
            hierarchy_.transform.localPosition = model_.screenPosition;

            if (model_.dirtyValue)
            {
                health_.Enabled = model_.HealthEnabled;
                health_.Value = model_.Health;
                // Armor is shown only when the model allows it and some armor is left, e.g. Armor
                // 0 hides the bar even when ArmorEnabled is true.
                armor_.Enabled = model_.ArmorEnabled && model_.Armor > 0;
                armor_.Value = model_.Armor;

                model_.dirtyValue = false;
            }

            if (model_.dirtyText)
            {
                NicknameUtils.SetupNicknameWithLevel(new NicknameSetupArgs 
                {
                    entry = model_.Entry,
                    nickname = model_.Nickname, 
                    level = model_.Level, 
                    inConflict = model_.InConflict,
                    nickLabel = hierarchy_.nicknameLabel,
                    levelLabel = hierarchy_.levelLabel
                });

                model_.dirtyText = false;
            }
        }

        public void Dispose()
        {
            if (null == hierarchy_)
                return;
            
            UnityEngine.Object.Destroy(hierarchy_.gameObject);
            hierarchy_ = null;
        }
    }
}
