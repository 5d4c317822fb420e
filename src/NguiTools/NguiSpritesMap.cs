/*
 * Holds string constants so code can name each value by an identifier instead of repeating the
 * literal text. Each identifier matches its value with the underscores dropped and each part
 * capitalized, while the value keeps its exact spelling and case.
 */
namespace NguiTools
{
    /// <summary>
    /// Only const members exist here, so the class carries no state. Each value is copied into
    /// calling code at compile time, so a changed value takes effect only in code rebuilt against
    /// it.
    /// </summary>
    public class NguiSpritesMap
	{
		/// <summary>
		/// This is the only value with a leading underscore, and the identifier White shows no
		/// trace of it.
		/// </summary>
		public const string White = "_white";
		public const string Arrow = "arrow";
		public const string AssassinsChest = "assassins_chest";
		public const string Back2 = "back2";
		public const string BackgroundWindow = "backgroundWindow";
		public const string BackpackIcon = "backpack_icon";
		public const string Bar1 = "bar_1";
		public const string Bar2 = "bar_2";
		public const string BarArrow = "bar_arrow";
		public const string BestChoiceBack = "bestChoiceBack";
		public const string Bkg = "bkg";
		public const string BlueBorder = "blue_border";
		public const string BlueBack = "blueBack";
		public const string BlueGlow = "blueGlow";
		public const string Border9sThick = "border_9s_thick";
		public const string BorderGreenDark = "borderGreenDark";
		public const string BottomlessBorder = "bottomlessBorder";
		public const string BtnInfo = "btn_info";
		public const string ButtonGreen = "button_green";
		public const string ButtonLightblue = "button_lightblue";
		public const string ButtonMetal = "button_metal";
		public const string ButtonViolet = "button_violet";
		public const string ButtonYellow = "button_yellow";
		public const string CharacterIcon = "characterIcon";
		public const string ChatIcon = "chat_icon";
		public const string CheckBoxFalse = "check_box_false";
		public const string CheckBoxTrue = "check_box_true";
		public const string Chest1 = "chest_1";
		public const string ChestEmpty = "chest_empty";
		public const string Circle = "circle";
		public const string CircleBig = "circle_big";
		public const string CircleSmall = "circle_small";
		public const string ClockIcon = "clock_icon";
		public const string CraftIcon = "craftIcon";
        /// <summary>
        /// The value keeps its capital C, and other values such as CrystalIcon, Flag_EN or PVE are
        /// also mixed or upper case. Copy a value exactly rather than rebuilding it from the
        /// identifier.
        /// </summary>
        public const string CrosshairRanged = "Crosshair_ranged";
		public const string CrystalIcon = "CrystalIcon";
		public const string CrystalIconGlow = "CrystalIconGlow";
		public const string Cursor = "Cursor";
		public const string DarkBorder = "dark_border";
		public const string Divider = "divider";
		public const string EmptySlot = "emptySlot";
		public const string ExpIcon = "expIcon";
		public const string Eye1ClosedTrans = "Eye1_closed_trans";
		public const string Eye1OpenedTrans = "Eye1_opened_trans";
		public const string FlagEn = "Flag_EN";
		public const string FlagRu = "Flag_RU";
		public const string GreenCheck = "green_check";
		public const string GreenArrow = "GreenArrow";
		public const string GreyPixel = "grey_pixel";
		public const string Grey2Pixel = "grey2_pixel";
		public const string Grey3Pixel = "grey3_pixel";
		public const string HealthEmpty = "health_empty";
		public const string HealthFull = "health_full";
		public const string HintButton = "HintButton";
		public const string HomeBtnIcoPve = "home_btn_ico_pve";
		public const string HudSlotBkg = "hud_slot_bkg";
		public const string HudSlotBorder = "hud_slot_border";
		public const string I = "i";
		public const string I2 = "i_2";
		public const string IconAttackAxe = "icon_attack_axe";
		public const string IconAttackBow = "icon_attack_bow";
		public const string IconAttackCrossbow = "icon_attack_crossbow";
		public const string IconAttackDagger = "icon_attack_dagger";
		public const string IconAttackGun = "icon_attack_gun";
		public const string IconAttackHammer = "icon_attack_hammer";
		public const string IconAttackHand = "icon_attack_hand";
		public const string IconAttackRevolver = "icon_attack_revolver";
		public const string IconAttackSlingshot = "icon_attack_slingshot";
		public const string IconAttackSword = "icon_attack_sword";
		public const string IconCooldown = "icon_cooldown";
		public const string IconDamage = "icon_damage";
		public const string IconDurability = "icon_durability";
		public const string IconJump = "icon_jump";
		public const string IconRange = "icon_range";
		public const string IconSecret = "icon_secret";
		public const string IconTime = "icon_time";
		public const string IconTrophy = "icon_trophy";
		public const string Input9s = "input_9s";
		public const string Joy9s = "joy_9s";
		public const string LargeWindBkg9s = "large_wind_bkg_9s";
		/// <summary>
		/// The plain value level stands beside level_2 and level_3; there is no level_1 in the
		/// list.
		/// </summary>
		public const string Level = "level";
		public const string Level2 = "level_2";
		public const string Level3 = "level_3";
		/// <summary>
		/// LibraryIcon1 to LibraryIcon5 are numbered without an underscore, unlike level_2 or i_2,
		/// so these identifiers differ from their values only in the first letter.
		/// </summary>
		public const string LibraryIcon1 = "libraryIcon1";
		public const string LibraryIcon2 = "libraryIcon2";
		public const string LibraryIcon3 = "libraryIcon3";
		public const string LibraryIcon4 = "libraryIcon4";
		public const string LibraryIcon5 = "libraryIcon5";
		public const string ListBarBkg = "list_bar_bkg";
		public const string LittlePerson = "littlePerson";
		public const string MainMenuCross = "MainMenuCross";
		public const string MainMenuFlags = "MainMenuFlags";
		public const string MainMenuMusic = "MainMenuMusic";
		public const string MainMenuSound = "MainMenuSound";
		public const string Mes9s = "mes_9s";
		public const string OpenGreenArrow = "openGreenArrow";
		public const string Padlock = "padlock";
		public const string Padlock2 = "padlock2";
		public const string PersBack = "pers_back";
		public const string PlayerPanelFrame = "playerPanelFrame";
		public const string Preloader = "Preloader";
		/// <summary>
		/// These twelve values run from 0 to 11 and are listed in text order, so 10 and 11 come
		/// right after 1. The listing order has no effect on any code.
		/// </summary>
		public const string PreloaderAtlas0 = "preloaderAtlas0";
		public const string PreloaderAtlas1 = "preloaderAtlas1";
		public const string PreloaderAtlas10 = "preloaderAtlas10";
		public const string PreloaderAtlas11 = "preloaderAtlas11";
		public const string PreloaderAtlas2 = "preloaderAtlas2";
		public const string PreloaderAtlas3 = "preloaderAtlas3";
		public const string PreloaderAtlas4 = "preloaderAtlas4";
		public const string PreloaderAtlas5 = "preloaderAtlas5";
		public const string PreloaderAtlas6 = "preloaderAtlas6";
		public const string PreloaderAtlas7 = "preloaderAtlas7";
		public const string PreloaderAtlas8 = "preloaderAtlas8";
		public const string PreloaderAtlas9 = "preloaderAtlas9";
		/// <summary>
		/// Pve and Pvp hold all-capital values, unlike the lower-case pvp parts in pvp_btn and
		/// home_btn_ico_pve.
		/// </summary>
		public const string Pve = "PVE";
		public const string Pvp = "PVP";
		public const string PvpBtn = "pvp_btn";
		public const string RandomizeButton = "RandomizeButton";
		public const string Rays = "rays";
		public const string Rays2 = "rays_2";
		public const string RaySingle = "raySingle";
		public const string RedSkull = "red_skull";
		public const string RedVineBack = "redVineBack";
		public const string RibbonBlue = "ribbon_blue";
		public const string RibbonHalfBlue = "ribbon_half_blue";
		public const string RibbonHalfRed = "ribbon_half_red";
		public const string RibbonRed = "ribbon_red";
		public const string RibbonYellow = "ribbon_yellow";
		public const string ScrollBar = "scrollBar";
		public const string Scroller = "scroller";
		public const string SetBtnMinus = "set_btn_minus";
		public const string SetBtnPlus = "set_btn_plus";
		public const string SetOptionBar = "set_option_bar";
		public const string SetPoint = "set_point";
		public const string SettingsIcon = "settings_icon";
		public const string SideBkmAct = "side_bkm_act";
		public const string SideBkmDef = "side_bkm_def";
		/// <summary>
		/// Skull's value starts with a capital letter while skull_white does not, so the two values
		/// differ in case as well as in length.
		/// </summary>
		public const string Skull = "Skull";
		public const string SkullWhite = "skull_white";
		public const string SlotBack = "slot_back";
		public const string SlotBackBlue = "slot_back_blue";
		public const string Star = "star";
		public const string StarBig = "star_big";
		public const string StarBigNull = "star_big_null";
		public const string StarNull = "star_null";
		public const string StickWhite = "stick_white";
		/// <summary>
		/// Digits from separate parts run together in these identifiers: table_brown1_9s becomes
		/// TableBrown19s. The identifier alone therefore does not show where the value's
		/// underscores fall.
		/// </summary>
		public const string TableBrown19s = "table_brown1_9s";
		public const string TableBrown29s = "table_brown2_9s";
		public const string TableBrown39s = "table_brown3_9s";
		public const string TableShadow9s = "table_shadow_9s";
		public const string TeamLeft = "Team_Left";
		public const string TeamRight = "Team_Right";
		public const string WeaponBack = "weaponBack";
		public const string WeaponBackBlue = "weaponBackBlue";
		public const string WeaponBackGreen = "weaponBackGreen";
		public const string WeaponBackGrey = "weaponBackGrey";
		public const string WeaponBackOrange = "weaponBackOrange";
		public const string WeaponBackRed = "weaponBackRed";
		public const string WeaponBackViolet = "weaponBackViolet";
		public const string WhiteSmallArrow = "whiteSmallArrow";
		public const string WideButtonWhite = "wideButtonWhite";
		public const string WinSlotBkg = "win_slot_bkg";
		public const string WinSlotBorder9s = "win_slot_border_9s";
		public const string X = "x";
		public const string YellowRectangle = "YellowRectangle";
	}
}
