/*
 * Holds references to the widgets, labels, panels, grids, cameras and other objects of the root
 * UI, so other code can reach them through one component. All fields are public and are filled in
 * through the Unity editor. Nothing in this class assigns them, so any field left unset there
 * stays null.
 */
using UnityEngine;

public class UIRootHierarchy : MonoBehaviour 
{
	/// <summary>
	/// Unity stores these references under their field names. Renaming any field, including odd
	/// spellings such as CommmonPanel or lower-case ones such as safeArea, drops the reference set
	/// in the editor unless the old name is mapped with FormerlySerializedAs.
	/// </summary>
	public UIWidget safeArea;

	public UIGrid LeftSideGrid;

	public UIWidget BottomCenterContainer;
	public UILabel BottomCenterLabel;
	public UIWidget BottomCenterButtonContainer;
	public UIWidget CastBarContainer;
	public UIWidget PlayerPanelContainer;
	public UIWidget InventoryButtonContainer;
	public UIWidget MarketButtonContainer;
	public UIWidget BottomLeftContainer;
	public UIWidget closeButtonContainer;


	public UIWidget BottomRightContainer;

	public UIWidget TopLeftContainer;

	public UIWidget TopRightContainer;
	public UIWidget MoneyContainer;

	public UIWidget TopCenterContainer;
	public UIWidget KillerWeaponDescriptionContainer;
	public UIWidget RecommendedToBuyContainer;
	public UIWidget YourKillerContainer;

	public UILabel TopCenterLabel;
	public TweenScale TopCenterTweenScale;
	public UILabel TopCenterSecondLabel;
	public UILabel TopRightLabel;
	public UILabel TopLeftLabel;



	/// <summary>
	/// UICamera and ChestsCamera are Camera components and ChestsLight is a plain GameObject,
	/// unlike the NGUI widget types around them.
	/// </summary>
	public Camera UICamera;
	public Camera ChestsCamera;
	public GameObject ChestsLight;


	public UIWidget Ability1Container;
    public UIWidget Ability1AltContainer;
	public UIWidget Ability2Container;
	public UIWidget Ability3Container;
	public UIWidget Ability4Container;
	public UIWidget SpecialAbilityContainer;
	public UIWidget JumpButtonContainer;
	public UIWidget AimButtonContainer;
	public UIWidget CameraModeButtonContainer;
	public UIWidget PromptsContainer;
	public UILabel TutorialPromptLabel;
	public UIWidget MoveJoystickContainer;
	public UIWidget PlayerInfoContainer;
	public UIWidget PlayerLevelContainer;
	public UIWidget BuffsContainer;
	public UIWidget ResourcesContainer;
	public UIWidget CenterMessageContainer;

	public UIPanel CommmonPanel;
	public UIPanel CursorPanel;
	public UICursor Cursor;
	public UIPanel ControlsPanel;
	public UIPanel BackPanel;
	public UIPanel BlackBackPanel;
	public UIWidget BlackBackWidget;
	public UIButton BlackBackButton;

	public UIWidget UpperCenterMessageContainer;
	public UIPanel LoadingPanel;
	public UIPanel ChatPanel;
	public UIPanel TutorialPanel;

	public UIWidget MiddleRightContainer;
	public UILabel FPSDisplay;
	public UIWidget LevelupCombatContainer;

	public UIWidget QuestsContainer;
	public UIWidget RadioContainer;
    public UIWidget GoalsContainer;

	public UIWidget GoalSetButtonContainer;
	public UIWidget CraftBuyButtonContainer;

	public UIWidget WatchAdButtonContainer;
	public UIWidget BackButtonContainer;

	public UIGridExtended TopRightHorizontalSecondGrid; // top panel icons
	public UIGridExtended TopRightHorizontalGrid; //event icons with envelop

	public EnvelopContent TopRightHorizontalGridEnvelop;
	public UIWidget BannerHolder;

	public UIWidget BottomWindowContainer;

	public UIPanel TopRightPanel;

	public UIWidget DetachedPanelsHolder;

	/// <summary>
	/// MarketOfferContainer is a UIGridExtended like the two top-right grids, not a UIWidget like
	/// most of the other containers.
	/// </summary>
	public UIGridExtended MarketOfferContainer;

	public UIWidget DebugGuiControlContainer;
}
