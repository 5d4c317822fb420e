/*
 * Collects message names as compile-time string constants. Because they are const, their values
 * are copied into every assembly that reads them, so a changed value takes effect there only after
 * rebuilding; they can also serve as switch case labels. Most names are the value in camelCase
 * plus a Message suffix, and no two constants here share a value.
 */
namespace RemoteDataModule
{
    /// <summary>
    /// Holds no state; its members are reached through the type name.
    /// </summary>
    public class ServerCommands
    {
        public const string adRewardMessage = "ad_reward";
        /// <summary>
        /// Same text as the key under which AdViewStartResponse and AdViewCompleteResponse read
        /// their limit object.
        /// </summary>
        public const string adsLimitMessage = "ads_limit";

        // Teleporter messages
        public const string vectorMessage = "vector";

        // client to worldserver messages
        public const string readyMessage = "ready";
        public const string deathMessage = "death";
        public const string playerDamageMessage = "player_damage";

        // messages sent from player to worldserver
        public const string voxelMessage = "voxel";
        /// <summary>
        /// The shot and hit values share the player_projectile_ prefix and differ only in the last
        /// word.
        /// </summary>
        public const string playerProjectileShotMessage = "player_projectile_shot";
        public const string playerProjectileHitMessage = "player_projectile_hit";

        // any damage messages
        public const string damageDataMessage = "damage_data";
        public const string hitListMessage = "hit_list";
        public const string damageMessage = "damage";
        public const string damageTypeMessage = "damage_type";

        public const string playerFallingMessage = "player_falling";

        // weapon slots
        public const string weaponMessage = "weapon";
        public const string cartridgeSlotMessage = "cartridge_slot";

        // exp items
        public const string expItemMessage = "exp_item";

        public const string pvpInfoMessage = "pvp_info";

        public const string tutorialQuestMessage = "tutorial_quest";

        // deploy
        public const string deployUpdateMessage = "deploy_update";

        public const string maintenanceMessage = "maintenance";

        // player update version
        public const string versionUpdateMessage = "version_update";

        // from world to client
        public const string buildingMessage = "building";
        /// <summary>
        /// Same text as the craft key that AdViewCompleteResponse reads.
        /// </summary>
        public const string craftMessage = "craft";

        // player slots
        public const string extraSlotMessage = "extra_slot";
        public const string slotMessage = "slot";

        // instance items update

        public const string instanceDropMessage = "instance_drop";
        public const string instanceLootMessage = "instance_loot";

        // drop messages
        public const string instanceDropCreateMessage = "instance_drop_create";
        public const string instanceDropChangeMessage = "instance_drop_change";
        public const string privDropCreateMessage = "priv_drop_create";
        public const string privLootItemMessage = "priv_loot_item";
        public const string privDropItemMessage = "priv_drop_item";

        // mail storage
        public const string mailStorageItemMessage = "mail_storage_item";

        // gift
        public const string storeDiscountMessage = "store_discount";
        public const string bonusItemMessage = "bonus_item";

        // money update
        public const string moneyUpdateMessage = "money_update";

        // player data update messages
        public const string playerDataMessage = "player_data";
        public const string consumableResourceMessage = "consumable_resource";

        // buff
        public const string buffMessage = "buff";

        // player rating
        public const string playerRatingSyncMessage = "player_rating_sync";
        public const string appRatingMessage = "app_rating";

        // server indicators
        public const string serverMessage = "server";

        public const string persMessage = "pers";
        public const string counterMessage = "counter";
        public const string valuesMessage = "values";

        //chat message
        public const string channelListMessage = "channel_list";
        public const string channelMessage = "channel";
        /// <summary>
        /// The value itself ends in message, hence the doubled suffix in the name.
        /// </summary>
        public const string chatMessageMessage = "chat_message";
        public const string updateChannelMessage = "update_channel";

        public const string moneyMessage = "money";


        public const string skinsMessage = "skins";


        public const string instanceTopMessage = "instance_top";

        public const string teamTopMessage = "team_top";
        public const string teamDataMessage = "team_data";

        public const string topRewardMessage = "top_reward";

        /// <summary>
        /// Same text as the fuel key that AdViewResponse reads.
        /// </summary>
        public const string fuelMessage = "fuel";
        public const string mapSpawnPointMessage = "map_spawn_point";
        public const string locationMessage = "location";
        /// <summary>
        /// relocation is a separate value from the complete_relocation key that
        /// AdViewCompleteResponse reads.
        /// </summary>
        public const string relocationMessage = "relocation";
        public const string requirementMessage = "requirement";
        /// <summary>
        /// Another value ending in message, giving a doubled suffix.
        /// </summary>
        public const string consoleMessageMessage = "console_message";

        public const string startingCharacterMessage = "starting_character";

        // page invalidate
        public const string hideVoxelsMessage = "hide_voxels";

        // battle messages
        public const string battleStatMessage = "battle_stat";
        public const string playersUpdateMessage = "players_update";
        public const string pvpPlayerMessage = "pvp_player";

        public const string playerInMessage = "player_in";
        public const string playerExitMessage = "player_exit";
        public const string playerSpawnMessage = "player_spawn";
        public const string changeSkinMessage = "change_skin";
        public const string playerMessage = "player";
        public const string otherPlayerItemMessage = "other_player_item";
        /// <summary>
        /// player_stat is singular, unlike the stats key under which AdViewCompleteResponse reads
        /// its player stat array.
        /// </summary>
        public const string playerStatMessage = "player_stat";
        public const string playerHideMessage = "player_hide";

        public const string linkedPlayerMessage = "linked_player";

        public const string linkedAccountMessage = "linked_account";


        // achievements

        public const string achievementMessage = "achievement";
        public const string facebookPlayerMessage = "facebook_player";
        public const string fbGiftCountersMessage = "fb_gift_counters";
        public const string fbReceivedGiftMessage = "fb_received_gift";

        // objectives
        public const string goalMessage = "goal";
        public const string goalObjectMessage = "goal_object";

        // marathon
        public const string marathonMessage = "marathon";

        // guilds
        public const string memberMessage = "member";
        public const string syncInstanceMessage = "sync_instance";

        // minigames
        public const string startStageMessage = "start_stage";
        public const string changePlayersSideMessage = "change_players_side";
        public const string stagePlayerMessage = "stage_player";
        public const string finInstanceMessage = "fin_instance";

        // quests
        public const string questMessage = "quest";
        public const string questTaskMessage = "quest_task";
        public const string questLootMessage = "quest_loot";

        /// <summary>
        /// Unlike most values, these two are PascalCase, so any case-sensitive comparison must use
        /// them exactly as written.
        /// </summary>
        public const string mobsGridMessage = "MobsGrid";
        public const string mobsGridCellMessage = "MobsGridCell";

        public const string playerUseItemMessage = "player_use_item";

        // dialog
        public const string dialogMessage = "dialog";

        // player exp & level
        public const string playerExperienceSyncMessage = "player_experience_sync";
        /// <summary>
        /// levelup is one word here, while level_update and player_levelup below are separate
        /// values.
        /// </summary>
        public const string levelupMessage = "levelup";
        /// <summary>
        /// Uses the same words as playerExperienceSyncMessage in a different order, in both name
        /// and value; the values differ, so the two are separate messages.
        /// </summary>
        public const string playerSyncExperienceMessage = "player_sync_experience";
        public const string levelUpdateMessage = "level_update";
        public const string playerLevelupMessage = "player_levelup";

        /// <summary>
        /// The mob values share a mob_ prefix except mob itself; mob_in and mob_out are separate
        /// from player_in and player_exit.
        /// </summary>
        public const string mobMessage = "mob";
        public const string mobDamageMessage = "mob_damage";
        public const string mobStateDataMessage = "mob_state_data";
        public const string mobChangeOwnerMessage = "mob_change_owner";
        public const string mobOutMessage = "mob_out";
        public const string mobInMessage = "mob_in";

        // worldserver voxel send
        public const string privVoxelMessage = "priv_voxel";
        public const string playerSyncVoxelsMessage = "player_sync_voxels";
        public const string mapChunksMessage = "map_chunks";
        public const string voxelChangeMessage = "voxel_change";
        public const string chunkDiffMessage = "chunk_diff";
        public const string lootMessage = "loot";
        public const string voxelChangeListMessage = "voxel_change_list";
        public const string voxelChangeDataMessage = "voxel_change_data";

        // VoxelCluster
        public const string voxelClusterMessage = "VoxelCluster";
        public const string voxelClustersListMessage = "VoxelClustersList";
    }
}
