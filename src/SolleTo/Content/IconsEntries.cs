/*
 * Reads one icon entry from content data. Deserialize takes id, atlas and file_path with defaults
 * of 0 or "", then keys the item by id before the base class runs. Both path getters prefix
 * file_path with a fixed path from SolleToContentKeys.
 */
using SolleTo.Content;
using UnityEngine;

namespace SolleTo.Content
{
    public class IconsEntries : ContentItem
    {
        public int id;
        public int atlas;
        public string file_path;

        public override void Deserialize() {
            id = TryGetInt(SolleToContentKeys.id,0);
            // intKey is set before base.Deserialize runs, so the base step sees the key; an entry
            // without an id gets key 0.
            intKey = id;
            atlas = TryGetInt(SolleToContentKeys.atlas,0);
            file_path = TryGetString(SolleToContentKeys.file_path,"");
            base.Deserialize();
        }

        public string GetFullPath() {
            return SolleToContentKeys.GetFullPath44 + file_path;
        }

        /// <summary>
        /// The icon's sprite in the icons atlas, named by its id.
        /// </summary>
        public string AtlasSpriteName {
            get { return id.ToString(); }
        }

        /// <summary>
        /// This returns exactly the same string as GetFullPath.
        /// </summary>
        public string GetFullFilePath() {
            return GetFullPath();
        }
    }
}
