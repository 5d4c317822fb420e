/*
 * Loads the requirement-type table. The map sets the static key names, then reads
 * "requirement_types" into a static string-keyed dictionary of entries. Each entry reads its own
 * id, title and description, defaulting each to an empty string.
 */
using System.Collections.Generic;
using SolleTo.Content;

namespace RequirementsModule
{
    public class RequirementContentKeys
    {
        public static string id;
        public static string title;
        public static string description;
        public static string requirement_types;
        
        public static void Deserialize()
        {
            id = "id";
            title = "title";
            description = "description";
            requirement_types = "requirement_types";
        }
    }
    
    public class RequirementContentMap : ContentMapBase
    {
        public override void Deserialize()
        {
            // The key names start out null, and entry Deserialize reads them during ReadString, so
            // they must be set first.
            RequirementContentKeys.Deserialize();
            RequirementTypes = ReadString<RequirementTypesEntries>(RequirementContentKeys.requirement_types);
            
            base.Deserialize();
        }

        public static Dictionary<string, RequirementTypesEntries> RequirementTypes;
    }


    public class RequirementTypesEntries : ContentItem
    {
        public string id;
        public string title;
        public string description;

        public override void Deserialize()
        {
            id = TryGetString(RequirementContentKeys.id, string.Empty);
            // The string id becomes the entry's stringKey, not intKey.
            stringKey = id;
            
            title = TryGetString(RequirementContentKeys.title, string.Empty);
            description = TryGetString(RequirementContentKeys.description, string.Empty);
            
            base.Deserialize();
        }
    }
}
