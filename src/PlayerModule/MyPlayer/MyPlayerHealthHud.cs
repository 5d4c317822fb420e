/*
 * Shows the local player's health and armor as sliders and a label, and flashes the damage amount
 * when the player is hit in combat. The constructor builds the widget once, hides the health label
 * and armor slider, and prepares one reusable damage tween. Resubscribe takes the player model
 * from Shared and hooks its health and combat events. Dispose unhooks those events. Each health
 * change updates the armor display, then the health display, and may then replay the damage flash.
 */
using DG.Tweening;
using SolleTo.Utils.Unity;
using HudSystem;
using PlayerModule.MyPlayer;
using UnityEngine;

namespace PlayerModule.MyPlayer
{
    public class MyPlayerHealthHud : HeadUpDisplay
    {
        private PlayerHealthWidgetHierarchy healthHierarchy_;
        /// <summary>
        /// Peak scale of the damage label during the flash, 1.5 times its normal size on each axis.
        /// </summary>
        private readonly Vector3 damageVector = new Vector3(1.5f, 1.5f, 1.5f);
        private MyPlayerModel myPlayerModel_;
        private PlayerModel playerModel_;
        private Sequence damageSequence_;

        public MyPlayerHealthHud()
        {
            prefabsManager.Load(PrefabHolders.PlayerUiPrefabHolder);

            healthHierarchy_ = prefabsManager.InstantiateNGUIIn<PlayerHealthWidgetHierarchy>(
                PrefabNamesNGUI.UIPlayerHealthWidget, nguiManager.FullArea.PlayerInfoContainer.gameObject);

            hudStateSwitcher.Register(HudPlacementState.EVENT_MODE, healthHierarchy_);

            GameObjectUtils.SwitchActive(healthHierarchy_.healthLabel.gameObject, false);
            GameObjectUtils.SwitchActive(healthHierarchy_.armorSlider.gameObject, false);

            damageSequence_ = SetBlinkSequence(healthHierarchy_.damageLabel, damageVector);
        }

        public override void Resubscribe()
        {
            // Unhooks the previously hooked model before hooking again, so repeated calls don't
            // attach the handlers twice.
            if (playerModel_ != null) Dispose();

            if (Shared.TryGet(out myPlayerModel_))
            {
                playerModel_ = myPlayerModel_.model;
                playerModel_.combat.InCombatChanged += SwitchInCombatIcon;
                playerModel_.HealthChanged += HandleHelthChanged;
            }
        }

        private void HandleHelthChanged(HealthChangedArgs args)
        {
            // Both displays read their fractions from the event arguments; only combat damage
            // triggers the flash.
            ShowArmorChanged(args);
            ShowHealthChange(args);

            if (args.damagedInCombat)
            {
                PlayDamageSequence(args.damage);
            }
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            if (playerModel_ != null)
            {
                playerModel_.combat.InCombatChanged -= SwitchInCombatIcon;
                playerModel_.HealthChanged -= HandleHelthChanged;
            }
            
            base.Dispose();
        }

        private void SwitchInCombatIcon()
        {
            if (healthHierarchy_.inCombatIcon != null)
            {
                var isLegendaryWeaponTrue = false;

                // The flag is false, so the icon is set inactive whatever the combat state.
                healthHierarchy_.inCombatIcon.gameObject.SetActive(myPlayerModel_.model.combat.InCombat && isLegendaryWeaponTrue);
            }
        }

        private void ShowArmorChanged(HealthChangedArgs args)
        {
            if (healthHierarchy_ != null)
            {
                // The armor slider is shown only when the model has a positive maximum armor.
                GameObjectUtils.SwitchActive(healthHierarchy_.armorSlider.gameObject, playerModel_.ArmorMax > 0);

                // Fraction of maximum armor for the slider, e.g. 30 armor out of 120 gives 0.25.
                float value = (float) args.currentArmor / (float) playerModel_.ArmorMax;

                healthHierarchy_.armorSlider.value = value;
            }
        }

        private void ShowHealthChange(HealthChangedArgs args)
        {
            if (healthHierarchy_ != null)
            {
                healthHierarchy_.healthLabel.text = args.currentHealth.ToString();

                // For example, 75 health out of 100 sets the slider to 0.75.
                float value = (float) args.currentHealth / (float) playerModel_.HealthMax;

                healthHierarchy_.healthSlider.value = value;
            }
        }

        private void PlayDamageSequence(int damage)
        {
            // Nothing plays while the widget is inactive in the hierarchy.
            if(!healthHierarchy_.gameObject.activeInHierarchy) return;

            if (damage > 0)
            {
                healthHierarchy_.damageLabel.text = $"{damage}";

                // Rewinding first restarts the flash from its beginning, even if a previous flash
                // is still running.
                damageSequence_.Rewind();
                damageSequence_.Play();
            }
        }

        private Sequence SetBlinkSequence(UILabel label, Vector3 sizeVector, float minAlpha = 0f)
        {
            Sequence blinkSequence = DOTween.Sequence();
            // The sequence is kept after it completes, so the same instance can be rewound and
            // replayed on every hit.
            blinkSequence.SetAutoKill(false);

            // Starts the label invisible at normal size, so it is not seen until the first flash.
            label.alpha = minAlpha;
            label.transform.localScale = Vector3.one;

            // From 0 to 0.6 s the label fades in to alpha 1 and grows to sizeVector. From 0.6 to
            // 1.2 s it fades back to minAlpha and shrinks to normal size.
            blinkSequence
                .Insert(0, DOTween
                    .To(() => label.alpha, s => label.alpha = s, 1, 0.6f)
                    .SetEase(Ease.OutBack))

                .Insert(0.6f, DOTween
                    .To(() => label.alpha, s => label.alpha = s, minAlpha, 0.6f)
                    .SetEase(Ease.OutCubic))

                .Insert(0, DOTween
                    .To(() => label.transform.localScale, s => label.transform.localScale = s, sizeVector, 0.6f)
                    .SetEase(Ease.InOutQuad))

                .Insert(0.6f, DOTween
                    .To(() => label.transform.localScale, s => label.transform.localScale = s, Vector3.one, 0.6f)
                    .SetEase(Ease.InOutQuad));


            return blinkSequence;
        }
    }
}
