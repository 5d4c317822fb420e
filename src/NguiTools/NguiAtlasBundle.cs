using System.Collections.Generic;
using UnityEngine;

namespace NguiTools
{
    /// <summary>
    /// A set of NGUI atlases searched by sprite name: the prefabs "IconsAtlas1" up to the count
    /// given, from Resources, once Load has run.
    /// </summary>
    public class NguiAtlasBundle
    {
        /// <summary>
        /// One loaded atlas.
        /// </summary>
        public class AtlasInfo
        {
            public string name;
            public UIAtlas Prefab;
        }

        private readonly int count_;
        private readonly List<AtlasInfo> atlases_ = new List<AtlasInfo>();

        public NguiAtlasBundle(int count)
        {
            count_ = count;
        }

        public bool IsLoaded { get; private set; }

        /// <summary>
        /// A missing atlas is logged and skipped.
        /// </summary>
        public void Load()
        {
            atlases_.Clear();
            for (var i = 1; i <= count_; i++)
            {
                var name = "IconsAtlas" + i;
                var atlas = Resources.Load<UIAtlas>(name);
                if (atlas == null)
                {
                    Log.Error("Icons atlas {0} not found", name);
                    continue;
                }
                atlases_.Add(new AtlasInfo { name = name, Prefab = atlas });
            }
            IsLoaded = true;
        }

        public bool HasSprite(string spriteId)
        {
            return GetAtlasBySprite(spriteId) != null;
        }

        /// <summary>
        /// The first atlas holding the sprite, or null.
        /// </summary>
        public AtlasInfo GetAtlasBySprite(string spriteId)
        {
            foreach (var atlas in atlases_)
            {
                if (atlas.Prefab.GetSprite(spriteId) != null)
                {
                    return atlas;
                }
            }
            return null;
        }
    }
}
