using WindowsModule;

namespace GenericWindowsModule
{
    /// <summary>
    /// Shows the procedural windows of the table by their id, as a message window with their text.
    /// </summary>
    public class GenericWindowsManager : SharedObject
    {
        /// <summary>
        /// False for an id the table has not.
        /// </summary>
        public bool TryShowWindow(int id)
        {
            GenericWindowsEntries entry;
            if (!GenericWindowsContentMap.GenericWindows.TryGetValue(id, out entry))
            {
                return false;
            }
            Shared.Get<DialogWindowManager>().ShowMessage(Localisations.Get(entry.text), null, "ok");
            return true;
        }
    }
}
