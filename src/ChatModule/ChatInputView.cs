/*
 * Collects chat text from the player and hands non-empty text to the chat controller's
 * InvokeSendMessage. Show picks the input path by build: when CompileConstants.EDITOR is set it
 * shows a lazily created input panel whose Submitted event sends the text; otherwise it opens the
 * device touch keyboard. The keyboard is polled on every Update, which trims its text to the size
 * limit and sends it once input is done and not cancelled. Dispose closes the keyboard, removes
 * the Update subscription and disposes the panel.
 */
using System;
using UnityEngine;
using SolleTo.Infrastructure;

namespace ChatModule
{
    public class ChatInputView : IDisposable
    {
        private ChatController chatController_;
        private UnityEvent unityEvent_;
        private ChatEditorInputPanel chatEditorInputPanel_;
        private TouchScreenKeyboard touchScreenKeyboard_;
        /// <summary>
        /// The value 50 is only a fallback; the constructor overwrites it with chatMessageSizeMax
        /// from the chat settings.
        /// </summary>
        private readonly int messageSizeLimit_ = 50;

        public ChatInputView()
        {
            Shared.Get(out chatController_);
            Shared.Get(out unityEvent_, 2);
            messageSizeLimit_ = ChatModuleContentMap.ChatSettings.chatMessageSizeMax;
            // The Update subscription drives keyboard polling; Dispose removes the same handler.
            unityEvent_.Subscribe(UnityEventType.Update, Update);
        }

        public void Dispose()
        {
            if(touchScreenKeyboard_ != null)
            {
                touchScreenKeyboard_.active = false;
            }

            touchScreenKeyboard_ = null;

            unityEvent_.Unsubscribe(UnityEventType.Update, Update);

            if(chatEditorInputPanel_ != null)
            {
                chatEditorInputPanel_.Dispose();
            }
        }

        public void Show()
        {
            if(CompileConstants.EDITOR)
            {
                ShowEditorChatPanel();
            }
            else
            {
                // This replaces any keyboard reference held before, and polling then tracks only
                // the new keyboard.
                touchScreenKeyboard_ = TouchScreenKeyboard.Open(string.Empty, TouchScreenKeyboardType.Default, false, false, false, false, Localisations.Get("UI_Chat_Input_Text"));
            }
        }

        private void Update()
        {
            ProcessDeviceKeyboard();
        }

        private void ShowEditorChatPanel()
        {
            // The panel and its Submitted handler are created only on the first call, so repeated
            // Show calls reuse the panel without adding handlers that would send a message twice.
            if(chatEditorInputPanel_ == null)
            {
                chatEditorInputPanel_ = new ChatEditorInputPanel(chatController_.Context);
                chatEditorInputPanel_.CharacterLimit = messageSizeLimit_;
                chatEditorInputPanel_.Submitted += (message) => { SendMessage(message); };
            }

            chatEditorInputPanel_.Visible = true;
        }

        private void ProcessDeviceKeyboard()
        {
            if(touchScreenKeyboard_ != null)
            {
                if(touchScreenKeyboard_.done)
                {
                    // The text is trimmed again at completion so the sent text never exceeds the
                    // limit; with a limit of 50, a 60-character entry sends only its first 50
                    // characters.
                    if(touchScreenKeyboard_.text.Length > messageSizeLimit_)
                    {
                        touchScreenKeyboard_.text = touchScreenKeyboard_.text.Substring(0, messageSizeLimit_);
                    }

                    if(!touchScreenKeyboard_.wasCanceled)
                    {
                        SendMessage(touchScreenKeyboard_.text);
                    }
                    // Clearing the reference stops polling, so a finished keyboard is processed
                    // only once.
                    touchScreenKeyboard_ = null;
                }
                else
                {
                    // While typing is still in progress, the text is cut back on each frame so the
                    // field never holds more than the limit.
                    if(touchScreenKeyboard_.text.Length > messageSizeLimit_)
                    {
                        touchScreenKeyboard_.text = touchScreenKeyboard_.text.Substring(0, messageSizeLimit_);
                    }
                }
            }
        }

        private void SendMessage(string message)
        {
            // Null or empty text, such as a blank submission, is dropped without reaching the
            // controller.
            if(!string.IsNullOrEmpty(message))
            {
                chatController_.InvokeSendMessage(message);
            }
        }
    }
}
