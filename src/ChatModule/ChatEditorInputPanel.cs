using System;
using NguiTools;

namespace ChatModule
{
    /// <summary>
    /// The chat input where no touch keyboard opens: the "ChatEditorInputPanel" prefab in the UI
    /// root's chat panel, its input selected while the panel is visible. Return submits the typed
    /// line and hides the panel; the cancel button hides it.
    /// </summary>
    public class ChatEditorInputPanel : IDisposable
    {
        public event Action<string> Submitted;

        private readonly ChatEditorInputHierarchy hierarchy_;

        public ChatEditorInputPanel(int context)
        {
            PrefabsManagerNGUI prefabsManager;
            Shared.Get(out prefabsManager, context);
            NguiManager nguiManager;
            Shared.Get(out nguiManager);

            prefabsManager.Load(PrefabHolders.ChatModulePrefabsHolder);
            hierarchy_ = prefabsManager.InstantiateNGUIIn<ChatEditorInputHierarchy>(PrefabNamesNGUI.ChatEditorInputPanel, nguiManager.FullArea.ChatPanel.gameObject);
            EventDelegate.Add(hierarchy_.inputField.onSubmit, HandleSubmit);
            EventDelegate.Add(hierarchy_.cancelButton.onClick, () => { Visible = false; });
            Visible = false;
        }

        public int CharacterLimit
        {
            get { return hierarchy_.inputField.characterLimit; }
            set { hierarchy_.inputField.characterLimit = value; }
        }

        public bool Visible
        {
            get { return hierarchy_.gameObject.activeSelf; }
            set
            {
                hierarchy_.gameObject.SetActive(value);
                hierarchy_.inputField.isSelected = value;
            }
        }

        public void Dispose()
        {
            UnityEngine.Object.Destroy(hierarchy_.gameObject);
        }

        private void HandleSubmit()
        {
            var message = hierarchy_.inputField.value;
            hierarchy_.inputField.value = string.Empty;
            Visible = false;
            Submitted.SafeInvoke(message);
        }
    }
}
