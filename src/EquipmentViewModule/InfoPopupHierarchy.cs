/*
 * Item info popup references: name and description labels, durability slider, icon container,
 * actions grid, content table with stats container, envelope and width widget, ability block, ammo
 * clip block, and the background button and sprite.
 */
using UnityEngine;

namespace EquipmentViewModule
{
	public class InfoPopupHierarchy : MonoBehaviour
	{
		public UIWidget widget;
		public UILabel nameLabel;
		public UILabel discriptionLabel;
		public UISlider durabilitySlider;
		public UIWidget iconContainer;
		public UIWidget actionsWidget;
		public UIGridExtended ActionsGrid;
		public UITable contentTable;
		public GameObject statsContainer;
		public EnvelopContent envelop;
		public UIWidget widthConstraintWidget;
		public GameObject abilityContainer;
		public UITexture abilityTexture;
		public UILabel abilityTitleLabel;
		public GameObject ammoClipContainer;
		public UILabel clipCapacityLabel;
		public UILabel ammoNameLabel;
		public UIButton backbroundButton;
		public UISprite backbroundSprite;
	}
}
