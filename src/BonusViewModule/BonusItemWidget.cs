using System;
using InventoryModule;
using NguiTools;
using UnityEngine;

namespace BonusViewModule
{
    /// <summary>
    /// One bonus in a grid: a BonusGridItem named by the bonus's type and id, its label the count.
    /// </summary>
    public class BonusItemWidget : IDisposable
    {
        private GameObject gameObject_;

        public BonusItemWidget(BonusItem item, GameObject parent, int context)
        {
            var label = Shared.Get<PrefabsManagerNGUI>(context).InstantiateNGUIIn<UILabel>(PrefabNamesNgui.BonusGridItem, parent);
            gameObject_ = label.gameObject;
            gameObject_.name = "Bonus" + item.typeId + item.id;
            label.text = item.count.ToString();
        }

        public void Dispose()
        {
            if (gameObject_ != null)
                UnityEngine.Object.Destroy(gameObject_);
            gameObject_ = null;
        }
    }
}
