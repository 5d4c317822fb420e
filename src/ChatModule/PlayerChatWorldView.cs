/*
 * Shows one player's chat in the world as a bubble above their model and, for other players, a 3D
 * voice sound. Update, called by its owner after it sets ActiveByDistance and ActiveByVisibility,
 * takes a bubble from the shared pool when both flags hold and hides it back otherwise. For
 * players other than the local one, a sound group chosen by the skin's gender plays while in
 * range, follows the player's position and stops when out of range. SetMessage stores the text so
 * a bubble shown later still gets it. Dispose hides any bubble and stops the sound.
 */
using System;
using UnityEngine;
using PlayerModule;
using SolleTo.Sounds;
using ArticulView;

namespace ChatModule
{
    public class PlayerChatWorldView : IDisposable
    {
        public bool ActiveByDistance { get; set; }
        public bool ActiveByVisibility { get; set; }

        private readonly PlayerModel playerModel_;
        private readonly ExtendedPool<PlayerChatBubbleWidget> widgetPool_;
        private readonly PlayerChatWorldViewManager manager_;
        private PlayerChatBubbleWidget widget_;
        private string message_;
        private int gender_;
        private SoundInstance sound_;

        private int Gender
        {
            get
            {
                // A value of 0 means gender is not resolved yet; once resolved, it is cached for
                // later reads.
                if(gender_ > 0)
                {
                    return gender_;
                }

                SkinsEntries entry;
                // When the skin is missing from the skins map, or its entry gives 0, the check
                // below falls back to 1.
                if(ArticulViewContentMap.Skins.TryGetValue(playerModel_.SkinId, out entry))
                {
                    gender_ = entry.gender;
                }

                // "1" is default
                if(gender_ == 0)
                {
                    gender_ = 1;
                }

                return gender_;
            }
        }

        public PlayerChatWorldView(PlayerModel playerModel, ExtendedPool<PlayerChatBubbleWidget> widgetPool)
        {
            playerModel_ = playerModel;
            widgetPool_ = widgetPool;
            Shared.Get(out manager_);
        }

        public void Dispose()
        {
            if(widget_ != null)
            {
                widget_.Hide();
            }

            StopSound();
        }

        public void Update()
        {
            var active = ActiveByDistance && ActiveByVisibility;

            // A player in range but not visible gets no bubble, and an existing one is hidden and
            // given up.
            if(active && widget_ == null)
            {
                ShowWidget();
            }
            else if(!active && widget_ != null)
            {
                HideWidget();
            }

            if(widget_ != null)
            {
                widget_.VisibleByLogic = ActiveByVisibility;
            }

            if(!playerModel_.IsMyPlayer)
            {
                // A new sound starts whenever none is playing or loading, so while the player
                // stays in range the sound starts again after each one ends.
                if(ActiveByDistance && (sound_ == null || (!sound_.IsPlaying && !sound_.IsLoading)))
                {
                    PlaySound();
                }
                else if(!ActiveByDistance && sound_ != null)
                {
                    StopSound();
                }
                // The sound is moved to the player's current position on each Update so it follows
                // a moving player.
                UpdateSoundPosition();
            }
        }

        public void SetMessage(string message)
        {
            message_ = message;

            if(widget_ != null)
            {
                widget_.SetText(message);
            }
        }

        private void ShowWidget()
        {
            // The local player's bubble uses MyPlayerBubbleColor, and every other player's uses
            // PlayerBubbleColor.
            Color bubbleColor = !playerModel_.IsMyPlayer ? manager_.PlayerBubbleColor : manager_.MyPlayerBubbleColor;

            widget_ = widget_ ?? widgetPool_.Get();
            widget_.VisibleByLogic = true;
            widget_.SetFollowTarget(playerModel_.visual.Transform, playerModel_.visual.NicknameAnchorHeight);
            widget_.SetText(message_);
            widget_.SetBackgroundColor(bubbleColor);
            widget_.Show();
        }

        private void HideWidget()
        {
            if(widget_ != null)
            {
                widget_.Hide();
            }
            // Dropping the reference hands the widget back to the pool side; it returns there once
            // its fade-out ends.
            widget_ = null;
        }

        private int GetSoundGroup()
        {
            // A group of 0 means no sound. That covers any gender other than 1 or 2, and a
            // matching settings group that is not positive; for example, gender 2 with
            // femaleChatSoundGroup 0 yields 0.
            var group = 0;

            switch(Gender)
            {
                //male
                case 1:
                {
                    if(ChatModuleContentMap.ChatSettings.maleChatSoundGroup > 0)
                    {
                        group = ChatModuleContentMap.ChatSettings.maleChatSoundGroup;
                    }
                }
                break;

                //female
                case 2:
                {
                    if(ChatModuleContentMap.ChatSettings.femaleChatSoundGroup > 0)
                    {
                        group = ChatModuleContentMap.ChatSettings.femaleChatSoundGroup;
                    }
                }
                break;
            }

            return group;
        }

        private void PlaySound()
        {
            var group = GetSoundGroup();

            // With no group, nothing plays and sound_ stays null, so the next Update tries again.
            if(group > 0)
            {
                sound_ = SoundProvider.PlayGroupSound3D(playerModel_.Position, group);

                if(sound_ != null)
                {
                    // The handler clears sound_ when playback stops, which lets Update start the
                    // next sound.
                    sound_.IsPlayingChanged += HandleSoundPlayingChanged;
                }
            }
        }

        private void StopSound()
        {
            if(sound_ != null)
            {
                sound_.Stop();
            }

            sound_ = null;
        }

        private void UpdateSoundPosition()
        {
            if(sound_ != null)
            {
                sound_.SetPosition(playerModel_.Position);
            }
        }

        private void HandleSoundPlayingChanged(bool playing)
        {
            if(!playing)
            {
                // The handler is removed before the reference is dropped, so a finished sound no
                // longer calls back into this view.
                sound_.IsPlayingChanged -= HandleSoundPlayingChanged;
                sound_ = null;
            }
        }
    }
}
