using GraphicsLoaderModule;
using JetBrains.Annotations;
using PlayerModule.Infrastructure;
using UnityEngine;

namespace EquipmentModule
{
	/// <summary>
	/// A worn artikul's model on a body: a blank placeholder (the models' art is not shipped).
	/// </summary>
	[UsedImplicitly]
	public class EquipmentArtikulGraphicsService : GraphicsService
	{
		private GameObject prefab_;

		public override GraphicsItemType Type => GraphicsItemType.EquipmentArtikulModel;

		public override LoadGraphicsItemTask GetTask(GraphicsItemController item, int id)
		{
			if (prefab_ == null)
			{
				prefab_ = new GameObject("EquipmentItem");
				prefab_.SetActive(false);
			}
			return new InstantiatePrefabGraphicsTask(item, prefab_);
		}
	}
}
