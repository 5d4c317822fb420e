using UnityEngine;

/// <summary>
/// A death screen: the frame and its dark background, the reason and the killer, the items lost
/// and the place for the resurrect button; a kill-cam also the killer's weapon and equipment.
/// </summary>
public class DeathScreenHierarchy : MonoBehaviour
{
	public UIPanel panel;
	public UIWidget widget;
	public UIWidget background;
	public UILabel yourKillerTitle;
	public UILabel yourKiller;
	public UIWidget lostItemsWidget;
	public UILabel lostItemsTitle;
	public UILabel lostItemsHint;
	public UIGrid lostItemsGrid;
	public UIWidget ressurectWidget;
	public UIWidget killerSelectedArtikulContainer;
	public UILabel killerSelectedArtikulTitle;
	public UIGrid killerEquipmentGrid;
	public UILabel killerEquipmentTitle;
}
