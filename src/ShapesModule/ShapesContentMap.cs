using System.Collections.Generic;
using SolleTo.Content;

namespace ShapesModule
{
    /// <summary>
    /// The shape tables: the models shapes are drawn with.
    /// </summary>
    public class ShapesContentMap : ContentMapBase
    {
        public static Dictionary<int, ObjectModelsEntries> ObjectModels;

        public override void Deserialize()
        {
            ObjectModels = ReadInt<ObjectModelsEntries>("object_models");
            base.Deserialize();
        }
    }
}
