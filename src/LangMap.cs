/// <summary>
/// Holds a flat set of public string constants on a class derived from SolleTo.Content.ContentItem,
/// adding no fields, methods or instance state of its own. Callers write LangMap.someName instead
/// of repeating the literal. Because C# copies const values into each calling assembly at compile
/// time, editing a value here only reaches code that is rebuilt. The values follow no single
/// convention: most begin with "UI_", but casing, separators and prefixes vary. The string value,
/// not the field name, is what any consumer actually receives.
/// </summary>
public class LangMap : SolleTo.Content.ContentItem
{
	/// <summary>
	/// The value is "UI_Hud_AutoShoot" with a capital S, while uiInGameMenuAutoshoot uses
	/// "Autoshoot" under a different prefix. Ordinal string equality treats the two as unrelated
	/// keys, so one cannot stand in for the other.
	/// </summary>
	public const string uiHudAutoShoot = "UI_Hud_AutoShoot";
	public const string uiInGameMenuAlignTpsCamera = "UI_InGameMenu_AlignTpsCamera";
	public const string uiInGameMenuAutoaiming = "UI_InGameMenu_Autoaiming";
	public const string uiInGameMenuAutoshoot = "UI_InGameMenu_Autoshoot";
	/// <summary>
	/// The value starts with "GameType_" and has no "UI_" prefix. Name and value both keep the
	/// spelling "Comming", so a text search for "ComingSoon" finds uiLevelComingSoon but not this
	/// constant.
	/// </summary>
	public const string gameTypeCommingSoon = "GameType_CommingSoon";
	/// <summary>
	/// The value begins "I_" rather than "UI_". It is therefore a different string from
	/// uiRestoreServiceCurrentTitle ("UI_RestoreService_CurrentTitle"), and the two constants are
	/// not interchangeable.
	/// </summary>
	public const string iRestoreServiceCurrentTitle = "I_RestoreService_CurrentTitle";
	public const string mapInfoWindowGameMode = "MapInfoWindow_GameMode";
	public const string uiArsenal = "UI_Arsenal";
	/// <summary>
	/// The prefix here is lowercase "ui_". An ordinal comparison with "UI_Attack_Speed" returns
	/// false, so any key typed by hand from the field name must keep this exact casing.
	/// </summary>
	public const string uiAttackSpeed = "ui_Attack_Speed";
	public const string uiAuthTypeYourNickname = "UI_Auth_TypeYourNickname";
	public const string uiBackToLobby = "UI_BackToLobby";
	/// <summary>
	/// This constant and the ones after it down to uiBattleTableScore share the prefix
	/// "UI_Battle_Table_". A StartsWith check on that prefix collects the whole group, but it
	/// misses uiHideNseekTableNextBtn, whose value begins "UI_HideNSeek_".
	/// </summary>
	public const string uiBattleTableAgainstAll = "UI_Battle_Table_Against_All";
	public const string uiBattleTableBackBtn = "UI_Battle_Table_BackBtn";
	public const string uiBattleTableFrags = "UI_Battle_Table_Frags";
	public const string uiBattleTableInfo = "UI_Battle_Table_Info";
	public const string uiBattleTableJoinDate = "UI_Battle_Table_Join_Date";
	public const string uiBattleTableKills = "UI_Battle_Table_Kills";
	public const string uiBattleTableLevel = "UI_Battle_Table_Level";
	public const string uiBattleTableMaps = "UI_Battle_Table_Maps";
	public const string uiBattleTableName = "UI_Battle_Table_Name";
	public const string uiBattleTableNextBtn = "UI_Battle_Table_NextBtn";
	public const string uiBattleTablePlace = "UI_Battle_Table_Place";
	public const string uiBattleTableRole = "UI_Battle_Table_Role";
	/// <summary>
	/// The value spells "Sanbox", while uiSandboxFinished spells "Sandbox". A search for either
	/// spelling finds only one of the two constants.
	/// </summary>
	public const string uiBattleTableSanboxNextBtn = "UI_Battle_Table_Sanbox_NextBtn";
	public const string uiBattleTableScore = "UI_Battle_Table_Score";
	public const string uiBestPrice = "UI_Best_Price";
	public const string uiBindGameCenter = "UI_BindGameCenter";
	public const string uiBuyCrystals = "UI_Buy_Crystals";
	public const string uiChatButtonClose = "UI_Chat_Button_Close";
	public const string uiChatButtonSend = "UI_Chat_Button_Send";
	public const string uiChatEnter = "UI_Chat_Enter";
	/// <summary>
	/// The HideAndSeek variants of enter and exit are separate keys from uiChatEnter and
	/// uiChatExit. Each value simply appends "_HideAndSeek" to the base value, so "UI_Chat_Enter"
	/// is a prefix of "UI_Chat_Enter_HideAndSeek". A StartsWith test on the base key matches both.
	/// </summary>
	public const string uiChatEnterHideAndSeek = "UI_Chat_Enter_HideAndSeek";
	public const string uiChatExit = "UI_Chat_Exit";
	public const string uiChatExitHideAndSeek = "UI_Chat_Exit_HideAndSeek";
	public const string uiChatFrag = "UI_Chat_Frag";
	public const string uiChatMaxMessages = "UI_Chat_Max_Messages";
	public const string uiChatPlayerBecomeSeeker = "UI_Chat_Player_Become_Seeker";
	public const string uiChatPlayerFound = "UI_Chat_Player_Found";
	public const string uiChestSlotsFull = "UI_Chest_Slots_Full";
	public const string uiClose = "UI_Close";
	public const string uiCombatFinished = "UI_Combat_Finished";
	public const string uiConnectGameCenterInfo = "UI_ConnectGameCenterInfo";
	public const string uiContinue = "UI_Continue";
	public const string uiCopiedToClipboard = "UI_CopiedToClipboard";
	public const string uiCopy = "UI_Copy";
	public const string uiEnemyTeam = "UI_Enemy_Team";
	public const string uiEnemyWeapon = "UI_Enemy_Weapon";
	public const string uiGameTypeSelectRandomMap = "UI_GameType_SelectRandomMap";
	/// <summary>
	/// The value keeps the spelling "Discription" exactly as the field name does. Only this literal
	/// matches, not a corrected form.
	/// </summary>
	public const string uiGameTypeSelectRandomMapDiscription = "UI_GameType_SelectRandomMapDiscription";
	public const string uiGameTypeWindowTitle = "UI_GameType_WindowTitle";
	/// <summary>
	/// The field name writes "Nseek" but the value writes "NSeek" with a capital S. Build the key
	/// from the value, not from the name.
	/// </summary>
	public const string uiHideNseekTableNextBtn = "UI_HideNSeek_Table_NextBtn";
	public const string uiInGameMenuApplyChangersAndRestart = "UI_InGameMenu_ApplyChangersAndRestart";
	public const string uiInGameMenuAudio = "UI_InGameMenu_Audio";
	public const string uiInGameMenuControls = "UI_InGameMenu_Controls";
	public const string uiInGameMenuEffectsVolume = "UI_InGameMenu_EffectsVolume";
	public const string uiInGameMenuFullScreen = "UI_InGameMenu_FullScreen";
	public const string uiInGameMenuGameSettings = "UI_InGameMenu_GameSettings";
	public const string uiInGameMenuMusicVolume = "UI_InGameMenu_MusicVolume";
	/// <summary>
	/// uiInGameMenuOff and uiInGameMenuOn form a pair of values that differ only in their last
	/// word.
	/// </summary>
	public const string uiInGameMenuOff = "UI_InGameMenu_Off";
	public const string uiInGameMenuOn = "UI_InGameMenu_On";
	public const string uiInGameMenuSelectLanguage = "UI_InGameMenu_SelectLanguage";
	public const string uiInGameMenuShowNickName = "UI_InGameMenu_ShowNickName";
	public const string uiInGameMenuSupportId = "UI_InGameMenu_SupportId";
	public const string uiInGameMenuTouchSensitivity = "UI_InGameMenu_Touch_Sensitivity";
	public const string uiInGameMenuVideo = "UI_InGameMenu_Video";
	public const string uiLeavers = "UI_Leavers";
	public const string uiLevelComingSoon = "UI_Level_ComingSoon";
	/// <summary>
	/// The value uses lowercase "lobby" after "UI_", unlike the other "UI_" keys with capitalised
	/// segments. Case-sensitive comparison with "UI_Lobby_PvpButton" fails.
	/// </summary>
	public const string uiLobbyPvpButton = "UI_lobby_PvpButton";
	public const string uiMainMenuSettings = "UI_MainMenu_Settings";
	/// <summary>
	/// The four size constants differ only in their trailing digit. For example, "UI_MapSize" + 2
	/// equals uiMapSize2. Digits 0 or 5 give strings that no constant here holds. uiMapSizeTitle
	/// shares the same prefix, so a StartsWith("UI_MapSize") filter also picks up the title.
	/// </summary>
	public const string uiMapSize1 = "UI_MapSize1";
	public const string uiMapSize2 = "UI_MapSize2";
	public const string uiMapSize3 = "UI_MapSize3";
	public const string uiMapSize4 = "UI_MapSize4";
	public const string uiMapSizeTitle = "UI_MapSizeTitle";
	public const string uiMessageDoubleKill = "UI_Message_Double_Kill";
	public const string uiMessageKill = "UI_Message_Kill";
	public const string uiMessageKillAssist = "UI_Message_Kill_Assist";
	public const string uiMessageKillStreak = "UI_Message_Kill_Streak";
	public const string uiNewsButton = "UI_News_Button";
	public const string uiNewsTitle = "UI_News_Title";
	public const string uiPlay = "UI_Play";
	public const string uiPlayersChoice = "UI_Players_Choice";
	public const string uiPvpForceRespawnCounterText = "UI_PvpForceRespawnCounterText";
	public const string uiQuitGameConfirm = "UI_QuitGameConfirm";
	public const string uiRateWindowBonus = "UI_RateWindow_Bonus";
	public const string uiRateWindowRefuseForever = "UI_RateWindow_RefuseForever";
	public const string uiRecommended = "UI_Recommended";
	public const string uiReconnectPlease = "UI_Reconnect_Please";
	public const string uiRestoreServiceBindSucceeded = "UI_RestoreService_BindSucceeded";
	public const string uiRestoreServiceCurrentProfile = "UI_RestoreService_CurrentProfile";
	public const string uiRestoreServiceCurrentTitle = "UI_RestoreService_CurrentTitle";
	public const string uiRestoreServiceDescription = "UI_RestoreService_Description";
	public const string uiRestoreServiceLevel = "UI_RestoreService_Level";
	public const string uiRestoreServiceNickname = "UI_RestoreService_Nickname";
	public const string uiRestoreServiceNoName = "UI_RestoreService_NoName";
	public const string uiRestoreServiceOr = "UI_RestoreService_Or";
	public const string uiRestoreServiceRemoteTitle = "UI_RestoreService_RemoteTitle";
	public const string uiRestoreServiceUnbindSucceeded = "UI_RestoreService_UnbindSucceeded";
	public const string uiRestoreServiceWindowTitle = "UI_RestoreService_WindowTitle";
	public const string uiResultDefeat = "UI_Result_Defeat";
	public const string uiResultDraw = "UI_Result_Draw";
	public const string uiResultVictory = "UI_Result_Victory";
	public const string uiRetry = "UI_Retry";
	public const string uiReturnToGameMode = "UI_ReturnToGameMode";
	public const string uiSandboxFinished = "UI_SandboxFinished";
	public const string uiSelect = "UI_Select";
	public const string uiSelected = "UI_Selected";
	public const string uiSelectModeWindowTitle = "UI_SelectModeWindowTitle";
	public const string uiSelectNicknameTitle = "UI_Select_Nickname_Title";
	public const string uiSet = "UI_Set";
	public const string uiShopAvailableCrystalsLabel = "UI_Shop_Available_Crystals_Label";
	public const string uiSkinsLockedForMap = "UI_SkinsLockedForMap";
	public const string uiTabSkins = "UI_Tab_Skins";
	public const string uiTimeLeft = "UI_TimeLeft";
	/// <summary>
	/// The four time constants end in a single letter: D, H, M and S. Each letter is the only part
	/// that differs, in the same way that the map size keys differ by digit.
	/// </summary>
	public const string uiTimeD = "UI_Time_D";
	public const string uiTimeH = "UI_Time_H";
	public const string uiTimeM = "UI_Time_M";
	public const string uiTimeS = "UI_Time_S";
	public const string uiTypeYours = "UI_Type_Yours";
	public const string uiUnbindGameCenter = "UI_UnbindGameCenter";
	public const string uiWaitPlease = "UI_Wait_Please";
	public const string uiWrongNickName = "UI_WrongNickName";
	public const string uiWrongNickNameMeaning = "UI_WrongNickNameMeaning";
	public const string uiYourKiller = "UI_Your_Killer";
	public const string uiYourReward = "UI_Your_Reward";
	public const string uiYourTeam = "UI_Your_Team";
	public const string uiYouCrashed = "UI_You_Crashed";
	/// <summary>
	/// This value is dotted and lowercase, with the digit in the middle segment
	/// ("abilities.1.title"). A dotted value cannot serve as a C# identifier, which is why the
	/// field name drops the dots.
	/// </summary>
	public const string abilities1Title = "abilities.1.title";
	/// <summary>
	/// The bare lowercase "no" and, further down, "yes" carry no prefix. They are separate from
	/// uiOk, whose value is the uppercase "UI_OK".
	/// </summary>
	public const string no = "no";
	public const string tutorialActionForbidden = "Tutorial_ActionForbidden";
	public const string uiAll = "UI_All";
	public const string uiBake = "UI_Bake";
	public const string uiBakeCancelMessage = "UI_BakeCancelMessage";
	public const string uiBakeReady = "UI_BakeReady";
	public const string uiBakeTake = "UI_BakeTake";
	public const string uiBakeAdd = "UI_Bake_Add";
	public const string uiBakeDescription = "UI_Bake_Description";
	public const string uiBakeInQueue = "UI_Bake_InQueue";
	public const string uiBakeTimeOne = "UI_Bake_TimeOne";
	public const string uiBakeTimeTotal = "UI_Bake_TimeTotal";
	public const string uiBindPlayGames = "UI_BindPlayGames";
	public const string uiBoostAll = "UI_BoostAll";
	public const string uiBoostCraftDialogTitle = "UI_BoostCraftDialogTitle";
	public const string uiBoosting = "UI_Boosting";
	public const string uiBoostOne = "UI_BoostOne";
	public const string uiBringItemsTask = "UI_BringItemsTask";
	public const string uiBuffs = "UI_Buffs";
	public const string uiBuildingLevel = "UI_Building_Level";
	public const string uiCancel = "UI_Cancel";
	public const string uiCompleteTask = "UI_CompleteTask";
	public const string uiConstructionBuildingTitle = "UI_ConstructionBuildingTitle";
	public const string uiCraft = "UI_Craft";
	public const string uiCraftNotEnoughIngredients = "UI_CraftNotEnoughIngredients";
	public const string uiCraftRecipeBuildingLevelLock = "UI_CraftRecipeBuildingLevelLock";
	public const string uiCraftRecipeLevelLock = "UI_CraftRecipeLevelLock";
	public const string uiDetails = "UI_Details";
	public const string uiDriveByCar = "UI_DriveByCar";
	public const string uiEndBakeAndTakeItemsWarning = "UI_EndBakeAndTakeItemsWarning";
	public const string uiExcOnlineLimit = "UI_Exc_Online_Limit";
	public const string uiFilterListEmpty = "UI_FilterListEmpty";
	public const string uiForAds = "UI_ForAds";
	public const string uiFree = "UI_Free";
	public const string uiInGameMenuAdvancedGraphics = "UI_InGameMenu_AdvancedGraphics";
	public const string uiInGameMenuDynamicLighting = "UI_InGameMenu_DynamicLighting";
	public const string uiInstantMoveLocation = "UI_InstantMoveLocation";
	public const string uiInstantRelocate = "UI_InstantRelocate";
	public const string uiLeaveLocation = "UI_LeaveLocation";
	public const string uiLoading = "UI_Loading";
	public const string uiLoadingFiles = "UI_LoadingFiles";
	public const string uiLocationTooFar = "UI_LocationTooFar";
	public const string uiLostItemsHint = "UI_LostItemsHint";
	public const string uiLostItemsTitle = "UI_LostItemsTitle";
	public const string uiMapItemLevelCap = "UI_MapItemLevelCap";
	public const string uiMarketAdditionalFree = "UI_Market_AdditionalFree";
	public const string uiMarketBuyFor = "UI_Market_BuyFor";
	public const string uiMarketBuyFuelTitle = "UI_Market_BuyFuelTitle";
	public const string uiMarketBuyMultipleFor = "UI_Market_BuyMultipleFor";
	public const string uiMarketDoYouWannaBuy = "UI_Market_DoYouWannaBuy";
	public const string uiMarketInsufficientFunds = "UI_Market_InsufficientFunds";
	public const string uiMarketSelectedSkin = "UI_Market_SelectedSkin";
	public const string uiMarketSelectSkin = "UI_Market_SelectSkin";
	public const string uiMarketToPost = "UI_Market_ToPost";
	public const string uiMarketWatchAd = "UI_Market_WatchAd";
	public const string uiMarketYouReceived = "UI_Market_YouReceived";
	public const string uiMaterialsTitle = "UI_MaterialsTitle";
	public const string uiMoveLocation = "UI_MoveLocation";
	public const string uiNew = "UI_New";
	public const string uiNext = "UI_Next";
	public const string uiNotEnoughFreeSlots = "UI_NotEnoughFreeSlots";
	public const string uiNoviceOfferTitle = "UI_NoviceOfferTitle";
	/// <summary>
	/// The value is all caps, "UI_OBB_ERROR", while the field name is camelCase. Deriving the key
	/// from the name by changing case would not reproduce it.
	/// </summary>
	public const string uiObbError = "UI_OBB_ERROR";
	public const string uiObsoleteVersion = "UI_Obsolete_Version";
	public const string uiOk = "UI_OK";
	public const string uiPost = "UI_Post";
	public const string uiPostEmpty = "UI_PostEmpty";
	public const string uiPostTake = "UI_Post_Take";
	public const string uiPurchaseReleaseEditor = "UI_PurchaseReleaseEditor";
	/// <summary>
	/// The last segment is lowercase "only" ("UI_Purchase_Admins_only"). Exact casing matters under
	/// ordinal comparison.
	/// </summary>
	public const string uiPurchaseAdminsOnly = "UI_Purchase_Admins_only";
	public const string uiRateWindowContinue = "UI_RateWindow_Continue";
	public const string uiRateWindowRatePrompt = "UI_RateWindow_RatePrompt";
	/// <summary>
	/// The value keeps "Promt" while the neighbouring uiRateWindowRatePrompt uses "Prompt". A
	/// search for "RatePrompt" therefore finds that constant but not this one.
	/// </summary>
	public const string uiRateWindowRatePromtDesc = "UI_RateWindow_RatePromtDesc";
	public const string uiRateWindowRateSad = "UI_RateWindow_RateSad";
	public const string uiRateWindowRateSadDesc = "UI_RateWindow_RateSadDesc";
	public const string uiRateWindowRefuse = "UI_RateWindow_Refuse";
	public const string uiRateWindowThanks = "UI_RateWindow_Thanks";
	public const string uiRecommendedLotInfo = "UI_RecommendedLotInfo";
	public const string uiRecommendedLotTitle = "UI_RecommendedLotTitle";
	public const string uiRecommendedLotTitleByResource = "UI_RecommendedLotTitleByResource";
	public const string uiRepairItemMessage = "UI_RepairItemMessage";
	/// <summary>
	/// Both this value and uiRessurectRemaining use the spelling "Ressurect". The remaining-count
	/// key extends this value with "_Remaining", so a prefix check on this key also matches it.
	/// </summary>
	public const string uiRessurect = "UI_Ressurect";
	public const string uiRessurectRemaining = "UI_Ressurect_Remaining";
	public const string uiRestoreButtonTitle = "UI_RestoreButtonTitle";
	public const string uiRestoreServiceCrystals = "UI_RestoreService_Crystals";
	public const string uiRestoreServiceNew = "UI_RestoreService_New";
	public const string uiRestoreServiceOld = "UI_RestoreService_Old";
	public const string uiRestoreServiceSelectCurrentWarning = "UI_RestoreService_SelectCurrentWarning";
	public const string uiRestoreServiceSelectRemoteWarning = "UI_RestoreService_SelectRemoteWarning";
	public const string uiSale = "UI_Sale";
	public const string uiServerMaintenance = "UI_Server_Maintenance";
	public const string uiSpecialOfferTitle = "UI_SpecialOfferTitle";
	public const string uiSpecialOffer = "UI_Special_Offer";
	public const string uiTabCreativeModeVoxels = "UI_Tab_CreativeModeVoxels";
	public const string uiUnbindPlayGames = "UI_UnbindPlayGames";
	public const string uiUnlockVoxel = "UI_UnlockVoxel";
	public const string uiUnlockVoxelTitle = "UI_UnlockVoxelTitle";
	public const string uiUpgradeBuildingButtonToCraft = "UI_UpgradeBuildingButton_ToCraft";
	public const string uiUpgradeBuildingRequirementTitle = "UI_UpgradeBuildingRequirementTitle";
	public const string uiUpgradeButtonTitle = "UI_UpgradeButtonTitle";
	/// <summary>
	/// The trailing "2" makes this a separate key from uiUpgradeProgressTitle
	/// ("UI_UpgradeProgressTitle"). That shorter value is a prefix of this one, so StartsWith on it
	/// matches both.
	/// </summary>
	public const string uiUpgradeProgressTitle2 = "UI_UpgradeProgressTitle2";
	public const string uiWalk = "UI_Walk";
	public const string uiYouDiedOfHunger = "UI_You_DiedOfHunger";
	public const string uiYouThirsted = "UI_You_Thirsted";
	/// <summary>
	/// Lowercase and unprefixed, the counterpart of the constant no.
	/// </summary>
	public const string yes = "yes";
	public const string uiAlreadyThere = "UI_AlreadyThere";
	public const string uiApproachToUnlockSpawn = "UI_ApproachToUnlockSpawn";
	public const string uiBoostRide = "UI_BoostRide";
	public const string uiClickToRelocate = "UI_ClickToRelocate";
	public const string uiGlobalMap = "UI_GlobalMap";
	public const string uiLocalMap = "UI_LocalMap";
	public const string uiSpawnPointOpened = "UI_SpawnPointOpened";
	public const string uiTravelRestrictedByPosition = "UI_TravelRestrictedByPosition";
	public const string uiTravelRestrictedInCombat = "UI_TravelRestrictedInCombat";
	/// <summary>
	/// The value repeats the camelCase field name without the "UI_" prefix or underscores. Its
	/// neighbours uiAdIsNotAvailable and uiAdWillBeAvailable use the "UI_" form, so a filter on
	/// "UI_Ad" skips this one.
	/// </summary>
	public const string uiAdFailedTryAgain = "uiAdFailedTryAgain";
	public const string uiAdIsNotAvailable = "UI_AdIsNotAvailable";
	public const string uiAdWillBeAvailable = "UI_AdWillBeAvailable";
	public const string uiAlreadyGotBuilding = "UI_AlreadyGotBuilding";
	public const string uiAnotherBuildingInProgress = "UI_AnotherBuildingInProgress";
	public const string uiBackpack = "UI_Backpack";
	public const string uiBoostCraftForAd = "UI_BoostCraftForAd";
	public const string uiBuildingUnderLeveled = "UI_BuildingUnderLeveled";
	public const string uiButtonEquipment = "UI_Button_Equipment";
	public const string uiButtonInformation = "UI_Button_Information";
	public const string uiBuyShopItem = "UI_BuyShopItem";
	public const string uiBuyShopItemInventoryFull = "UI_BuyShopItemInventoryFull";
	public const string uiBuyShopItemLevelCap = "UI_BuyShopItemLevelCap";
	/// <summary>
	/// The final segment is lowercase "slot" ("UI_Buy_Extra_slot").
	/// </summary>
	public const string uiBuyExtraSlot = "UI_Buy_Extra_slot";
	public const string uiClipAmmo = "UI_Clip_Ammo";
	public const string uiCraftGoalTaskTitle = "UI_CraftGoalTaskTitle";
	public const string uiCraftGoalTitle = "UI_CraftGoalTitle";
	public const string uiCraftItemLevelCap = "UI_CraftItemLevelCap";
	public const string uiCraftOwnIslandOnly = "UI_CraftOwnIslandOnly";
	public const string uiCraftWindowDescription = "UI_CraftWindowDescription";
	public const string uiCraftBuyEquipment = "UI_Craft_Buy_Equipment";
	public const string uiCraftBuyItemLot = "UI_Craft_Buy_Item_Lot";
	public const string uiCraftBuyResources = "UI_Craft_Buy_Resources";
	public const string uiCraftGoalSet = "UI_Craft_Goal_Set";
	public const string uiCraftGoalUnset = "UI_Craft_Goal_Unset";
	public const string uiCraftItemBuy = "UI_Craft_Item_Buy";
	public const string uiCraftItemDetail = "UI_Craft_Item_Detail";
	public const string uiDamage = "UI_Damage";
	public const string uiEquipmentCaliberMeasure = "UI_Equipment_CaliberMeasure";
	public const string uiGoToCraft = "UI_Go_To_Craft";
	public const string uiInventoryTitle = "UI_Inventory_Title";
	public const string uiInventoryTrashSlotTitle = "UI_Inventory_TrashSlotTitle";
	public const string uiItemBroken = "UI_Item_Broken";
	public const string uiLeftSideMenuBackPack = "UI_LeftSideMenu_BackPack";
	public const string uiLeftSideMenuCraft = "UI_LeftSideMenu_Craft";
	public const string uiMessageBuyArtikul = "UI_Message_Buy_Artikul";
	public const string uiMessageBuyGift = "UI_Message_Buy_Gift";
	public const string uiMessageBuyMany = "UI_Message_Buy_Many";
	public const string uiMessageBuyMoney = "UI_Message_Buy_Money";
	public const string uiMessageBuySkin = "UI_Message_Buy_Skin";
	public const string uiMessageBuyVoxel = "UI_Message_Buy_Voxel";
	public const string uiMessageCantDeleteItem = "UI_Message_Cant_Delete_Item";
	public const string uiMessageDeleteItem = "UI_Message_Delete_Item";
	public const string uiMessageSuccessCraft = "UI_Message_Success_Craft";
	public const string uiMovementSpeed = "UI_MovementSpeed";
	public const string uiPlayerStatsPrimary = "UI_Player_Stats_Primary";
	public const string uiPlayerStatsSecondary = "UI_Player_Stats_Secondary";
	public const string uiPutAllStorage = "UI_PutAllStorage";
	public const string uiRange = "UI_Range";
	public const string uiRecipeLibraryTitle = "UI_RecipeLibrary_Title";
	public const string uiRecipies = "UI_Recipies";
	/// <summary>
	/// The underscore sits after "Window" here ("UI_RecommendedToBuyWindow_Motivator"), but before
	/// it in uiRecommendedToBuyWindowTitle ("UI_RecommendedToBuy_WindowTitle"). A prefix search for
	/// "UI_RecommendedToBuyWindow" therefore matches only this constant.
	/// </summary>
	public const string uiRecommendedToBuyWindowMotivator = "UI_RecommendedToBuyWindow_Motivator";
	public const string uiRecommendedToBuyWindowTitle = "UI_RecommendedToBuy_WindowTitle";
	public const string uiRepairForAd = "UI_RepairForAd";
	public const string uiSelectSlotToMove = "UI_SelectSlotToMove";
	public const string uiStorage = "UI_Storage";
	public const string uiTabCraft = "UI_Tab_Craft";
	public const string uiTabMelee = "UI_Tab_Melee";
	public const string uiTabOther = "UI_Tab_Other";
	public const string uiTabRanged = "UI_Tab_Ranged";
	public const string uiTabTemp = "UI_Tab_Temp";
	public const string uiTabWeapons = "UI_Tab_Weapons";
	public const string uiTakeAllStorage = "UI_TakeAllStorage";
	public const string uiUnsupportedSlotAction = "UI_UnsupportedSlotAction";
	/// <summary>
	/// This value equals the field name and has no underscore. The other loot pack constants below
	/// it use "UI_LootPackWindow_" or "UI_LootPackTakeHint_", so a prefix filter on those misses
	/// this one.
	/// </summary>
	public const string uiLootPackWindowFullInventory = "uiLootPackWindowFullInventory";
	public const string uiLootPackTakeHintTitle = "UI_LootPackTakeHint_Title";
	public const string uiLootPackWindowTakeAll = "UI_LootPackWindow_TakeAll";
	public const string uiLootPackWindowTakeSelection = "UI_LootPackWindow_TakeSelection";
	public const string uiLootPackWindowTitle = "UI_LootPackWindow_Title";
	/// <summary>
	/// These values use a dot after "Event" and hyphens within words, for example
	/// "Event.bottom-left". Neither character is legal in a C# identifier, so the field names use
	/// camelCase for the same words.
	/// </summary>
	public const string eventBottom = "Event.bottom";
	public const string eventBottomLeft = "Event.bottom-left";
	public const string eventButton = "Event.button";
	public const string eventHeader = "Event.header";
	public const string eventMainText = "Event.main-text";
	public const string eventQuestName = "Event.quest-name";
	public const string eventShortDescription = "Event.short-description";
	/// <summary>
	/// The field names start with lowercase "gdpr" directly joined to the next word, while the
	/// values start with uppercase "GDPR".
	/// </summary>
	public const string gdprlastCraftTitle = "GDPRLastCraftTitle";
	public const string gdprshowMore = "GDPRShowMore";
	/// <summary>
	/// These four values share the prefix "Island_UI_" and keep the spelling "Fobid" used in the
	/// field names. They split into build and dig keys, each with a creative-mode variant and a
	/// zone variant.
	/// </summary>
	public const string islandUiBuildFobidByCreativeMode = "Island_UI_BuildFobidByCreativeMode";
	public const string islandUiBuildFobidByZone = "Island_UI_BuildFobidByZone";
	public const string islandUiDigFobidByCreativeMode = "Island_UI_DigFobidByCreativeMode";
	public const string islandUiDigFobidByZone = "Island_UI_DigFobidByZone";
	/// <summary>
	/// Both values repeat their field names in camelCase with no prefix or separators.
	/// </summary>
	public const string lastCraftBetaTestAcknowledgement = "lastCraftBetaTestAcknowledgement";
	public const string lastCraftFirstLaunch = "lastCraftFirstLaunch";
	public const string tutorialUiForbidDeleteMessage = "Tutorial_UI_ForbidDeleteMessage";
	public const string uiSelectSkinAndNickname = "UI_SelectSkinAndNickname";
	public const string uiYouAreLeavingMap = "UI_You_Are_Leaving_Map";
	public const string skinExportInformation = "SkinExport_Information";
	public const string skinExportTitle = "SkinExport_Title";
	public const string uiExport = "UI_Export";
	public const string uiChatInputText = "UI_Chat_Input_Text";
	public const string uiChatMessageSent = "UI_Chat_Message_Sent";
	public const string uiChatTitle = "UI_Chat_Title";
	public const string uiGoalDialogueTitle = "UI_Goal_Dialogue_Title";
	public const string uiGoalSet = "UI_Goal_Set";
	public const string uiGoalTrackingCraft = "UI_Goal_Tracking_Craft";
	public const string uiGoalTrackingOn = "UI_Goal_Tracking_On";
	public const string uiGoalTrackingSet = "UI_Goal_Tracking_Set";
	public const string uiGoalUnset = "UI_Goal_Unset";
	public const string uiBoost = "UI_Boost";
	public const string uiLevel = "UI_Level";
	public const string uiTapToBoost = "UI_TapToBoost";
	public const string uiUpgradeProgressTitle = "UI_UpgradeProgressTitle";
	/// <summary>
	/// The marathon values all begin with "UI_". Daily and weekly keys carry "Daily_Marathon" or
	/// "Weekly_Marathon", while the shared ones use only "UI_Marathon_".
	/// </summary>
	public const string uiDailyMarathonInGameDuration = "UI_Daily_Marathon_In_Game_Duration";
	public const string uiDailyMarathonSubwindowTitle = "UI_Daily_Marathon_Subwindow_Title";
	public const string uiMarathonDay = "UI_Marathon_Day";
	public const string uiMarathonMinute = "UI_Marathon_Minute";
	public const string uiMarathonPressOnReward = "UI_Marathon_Press_On_Reward";
	public const string uiMarathonRequestPushNotifications = "UI_Marathon_Request_Push_Notifications";
	public const string uiMarathonRestartTime = "UI_Marathon_Restart_Time";
	public const string uiMarathonTakeBonus = "UI_Marathon_Take_Bonus";
	public const string uiWeeklyMarathonMissingWarning = "UI_Weekly_Marathon_Missing_Warning";
	public const string uiWeeklyMarathonSubwindowTitle = "UI_Weekly_Marathon_Subwindow_Title";
	/// <summary>
	/// These quest window values equal their camelCase field names with no underscores. Later
	/// constants such as uiQuestWindowCommonTab use "UI_Quest_Window_" instead, so one prefix
	/// search does not gather both sets.
	/// </summary>
	public const string uiQuestWindowBonusTitle = "uiQuestWindowBonusTitle";
	public const string uiQuestWindowCancel = "uiQuestWindowCancel";
	public const string uiQuestWindowComplete = "uiQuestWindowComplete";
	public const string uiQuestWindowCompleteNpc = "uiQuestWindowCompleteNpc";
	public const string uiQuestWindowFullInventory = "uiQuestWindowFullInventory";
	public const string uiQuestWindowNeedStart = "uiQuestWindowNeedStart";
	public const string uiQuestWindowNextUpgradeTask = "uiQuestWindowNextUpgradeTask";
	public const string uiQuestWindowStart = "uiQuestWindowStart";
	public const string uiQuestWindowUpgradeTask = "uiQuestWindowUpgradeTask";
	public const string uiAdditionalQuest = "UI_Additional_Quest";
	public const string uiLevelUp = "UI_Level_Up";
	public const string uiLevelUpDescription = "UI_Level_Up_Description";
	public const string uiQuestGoalSet = "UI_Quest_Goal_Set";
	public const string uiQuestHudTitle = "UI_Quest_Hud_Title";
	public const string uiQuestWindowCommonTab = "UI_Quest_Window_Common_Tab";
	public const string uiQuestWindowCompleteCongratulation = "UI_Quest_Window_Complete_Congratulation";
	public const string uiQuestWindowDailyTab = "UI_Quest_Window_Daily_Tab";
	public const string uiQuestWindowEmpty = "UI_Quest_Window_Empty";
	public const string uiQuestWindowRequestCancel = "UI_Quest_Window_Request_Cancel";
	public const string uiQuestWindowRequirementsTitle = "UI_Quest_Window_Requirements_Title";
	public const string uiQuestWindowStoryTab = "UI_Quest_Window_Story_Tab";
	public const string uiReward = "UI_Reward";
	public const string uiSplashTipLinkHint = "UI_SplashTip_LinkHint";
	public const string uiChangeNicknameSuccess = "UI_Change_Nickname_Success";
	public const string uiChangeNicknameTitle = "UI_Change_Nickname_Title";
	/// <summary>
	/// The three dialogue values have no prefix and no separators, and match their field names
	/// apart from the first letter's case.
	/// </summary>
	public const string dialogueAccept = "DialogueAccept";
	public const string dialogueDecline = "DialogueDecline";
	public const string dialogueNextLine = "DialogueNextLine";
	public const string uiExpCongratulations = "UI_Exp_Congratulations";
	public const string uiExpCongratulationsAvailableItems = "UI_Exp_Congratulations_Available_Items";
	public const string uiExpCongratulationsButtonText = "UI_Exp_Congratulations_Button_Text";
	public const string uiExpCongratulationsGainedBonus = "UI_Exp_Congratulations_Gained_Bonus";
	public const string uiExpCongratulationsNoAvailableItems = "UI_Exp_Congratulations_No_Available_Items";
	public const string uiExpKillCombat = "UI_Exp_Kill_Combat";
	public const string uiFullClip = "UI_FullClip";
	public const string uiLeftSideMenuFlight = "UI_LeftSideMenu_Flight";
	public const string uiLeftSideMenuNoClip = "UI_LeftSideMenu_NoClip";
	public const string uiOutOfAmmo = "UI_OutOfAmmo";
	public const string uiClick = "UI_Click";
	public const string uiTapToOpen = "UI_TapToOpen";
	/// <summary>
	/// "ClipMode" and the later "FlyMode" are separate from uiLeftSideMenuNoClip and
	/// uiLeftSideMenuFlight, whose values sit under "UI_LeftSideMenu_". The pairs are distinct
	/// strings.
	/// </summary>
	public const string clipMode = "ClipMode";
	/// <summary>
	/// The value is "EditorMessage_MapSaved", which differs from messageEditorMapSaved
	/// ("Message_Editor_MapSaved") in word order and underscores. The two are not the same key.
	/// </summary>
	public const string editorMessageMapSaved = "EditorMessage_MapSaved";
	public const string editorExitConfirm = "Editor_ExitConfirm";
	/// <summary>
	/// "Editor_SaveConfirm" is a prefix of the next constant's value,
	/// "Editor_SaveConfirm_Required". A StartsWith test on this key therefore also matches the
	/// required variant, so use exact equality to tell them apart.
	/// </summary>
	public const string editorSaveConfirm = "Editor_SaveConfirm";
	public const string editorSaveConfirmRequired = "Editor_SaveConfirm_Required";
	public const string flyMode = "FlyMode";
	public const string messageEditorMapSaved = "Message_Editor_MapSaved";
	/// <summary>
	/// As a const, this and every other value can appear as a case label in a switch or as an
	/// attribute argument, which a static readonly string could not.
	/// </summary>
	public const string saveButton = "Save_Button";
}
