namespace RemoteData{
	/// <summary>
	/// <para>Список всех серверных команд</para>
	/// </summary>
	public class ServerCommands {
	/// <summary>
	/// <para>Серверная команда(Update): ad_reward</para>
	/// </summary>
		public const string adRewardMessage = "ad_reward";
	/// <summary>
	/// <para>Серверная команда(Update): ads_limit</para>
	/// </summary>
		public const string adsLimitMessage = "ads_limit";
	/// <summary>
	/// <para>Серверная команда(Update): vector</para>
	/// </summary>
		public const string vectorMessage = "vector";
	/// <summary>
	/// <para>Серверная команда(Update): hit</para>
	/// </summary>
		public const string hitMessage = "hit";
	/// <summary>
	/// <para>Серверная команда(Update): ready</para>
	/// </summary>
		public const string readyMessage = "ready";
	/// <summary>
	/// <para>Серверная команда(Update): death</para>
	/// </summary>
		public const string deathMessage = "death";
	/// <summary>
	/// <para>Серверная команда(Update): player_damage</para>
	/// </summary>
		public const string playerDamageMessage = "player_damage";
	/// <summary>
	/// <para>Серверная команда(Update): voxel</para>
	/// </summary>
		public const string voxelMessage = "voxel";
	/// <summary>
	/// <para>Серверная команда(Update): player_projectile_shot</para>
	/// </summary>
		public const string playerProjectileShotMessage = "player_projectile_shot";
	/// <summary>
	/// <para>Серверная команда(Update): player_projectile_hit</para>
	/// </summary>
		public const string playerProjectileHitMessage = "player_projectile_hit";
	/// <summary>
	/// <para>Серверная команда(Update): damage_data</para>
	/// </summary>
		public const string damageDataMessage = "damage_data";
	/// <summary>
	/// <para>Серверная команда(Update): hit_list</para>
	/// </summary>
		public const string hitListMessage = "hit_list";
	/// <summary>
	/// <para>Серверная команда(Update): damage</para>
	/// </summary>
		public const string damageMessage = "damage";
	/// <summary>
	/// <para>Серверная команда(Update): damage_type</para>
	/// </summary>
		public const string damageTypeMessage = "damage_type";
	/// <summary>
	/// <para>Серверная команда(Update): player_falling</para>
	/// </summary>
		public const string playerFallingMessage = "player_falling";
	/// <summary>
	/// <para>Серверная команда(Update): weapon</para>
	/// </summary>
		public const string weaponMessage = "weapon";
	/// <summary>
	/// <para>Серверная команда(Update): cartridge_slot</para>
	/// </summary>
		public const string cartridgeSlotMessage = "cartridge_slot";
	/// <summary>
	/// <para>Серверная команда(Update): exp_item</para>
	/// </summary>
		public const string expItemMessage = "exp_item";
	/// <summary>
	/// <para>Серверная команда(Update): pvp_info</para>
	/// </summary>
		public const string pvpInfoMessage = "pvp_info";
	/// <summary>
	/// <para>Серверная команда(Update): tutorial_quest</para>
	/// </summary>
		public const string tutorialQuestMessage = "tutorial_quest";
	/// <summary>
	/// <para>Серверная команда(Update): extra_slot</para>
	/// </summary>
		public const string extraSlotMessage = "extra_slot";
	/// <summary>
	/// <para>Серверная команда(Update): slotUpdate</para>
	/// </summary>
		public const string slotUpdateMessage = "slotUpdate";
	/// <summary>
	/// <para>Серверная команда(Update): instance_drop</para>
	/// </summary>
		public const string instanceDropMessage = "instance_drop";
	/// <summary>
	/// <para>Серверная команда(Update): instance_loot</para>
	/// </summary>
		public const string instanceLootMessage = "instance_loot";
	/// <summary>
	/// <para>Серверная команда(Update): instance_drop_create</para>
	/// </summary>
		public const string instanceDropCreateMessage = "instance_drop_create";
	/// <summary>
	/// <para>Серверная команда(Update): instance_drop_change</para>
	/// </summary>
		public const string instanceDropChangeMessage = "instance_drop_change";
	/// <summary>
	/// <para>Серверная команда(Update): bonus_item</para>
	/// </summary>
		public const string bonusItemMessage = "bonus_item";
	/// <summary>
	/// <para>Серверная команда(Update): money_update</para>
	/// </summary>
		public const string moneyUpdateMessage = "money_update";
	/// <summary>
	/// <para>Серверная команда(Update): player_data</para>
	/// </summary>
		public const string playerDataMessage = "player_data";
	/// <summary>
	/// <para>Серверная команда(Update): consumable_resource</para>
	/// </summary>
		public const string consumableResourceMessage = "consumable_resource";
	/// <summary>
	/// <para>Серверная команда(Update): buff</para>
	/// </summary>
		public const string buffMessage = "buff";
	/// <summary>
	/// <para>Серверная команда(Update): player_rating_sync</para>
	/// </summary>
		public const string playerRatingSyncMessage = "player_rating_sync";
	/// <summary>
	/// <para>Серверная команда(Update): app_rating</para>
	/// </summary>
		public const string appRatingMessage = "app_rating";
	/// <summary>
	/// <para>Серверная команда(Update): server</para>
	/// </summary>
		public const string serverMessage = "server";
	/// <summary>
	/// <para>Серверная команда(Update): pers</para>
	/// </summary>
		public const string persMessage = "pers";
	/// <summary>
	/// <para>Серверная команда(Update): player_message</para>
	/// </summary>
		public const string playerMessageMessage = "player_message";
	/// <summary>
	/// <para>Серверная команда(Update): counter</para>
	/// </summary>
		public const string counterMessage = "counter";
	/// <summary>
	/// <para>Серверная команда(Update): slot</para>
	/// </summary>
		public const string slotMessage = "slot";
	/// <summary>
	/// <para>Серверная команда(Update): money</para>
	/// </summary>
		public const string moneyMessage = "money";
	/// <summary>
	/// <para>Серверная команда(Update): skins</para>
	/// </summary>
		public const string skinsMessage = "skins";
	/// <summary>
	/// <para>Серверная команда(Update): fuel</para>
	/// </summary>
		public const string fuelMessage = "fuel";
	/// <summary>
	/// <para>Серверная команда(Update): map_spawn_point</para>
	/// </summary>
		public const string mapSpawnPointMessage = "map_spawn_point";
	/// <summary>
	/// <para>Серверная команда(Update): location</para>
	/// </summary>
		public const string locationMessage = "location";
	/// <summary>
	/// <para>Серверная команда(Update): console_message</para>
	/// </summary>
		public const string consoleMessageMessage = "console_message";
	/// <summary>
	/// <para>Серверная команда(Update): starting_character</para>
	/// </summary>
		public const string startingCharacterMessage = "starting_character";
	/// <summary>
	/// <para>Серверная команда(Update): pvp_last_islands</para>
	/// </summary>
		public const string pvpLastIslandsMessage = "pvp_last_islands";
	/// <summary>
	/// <para>Серверная команда(Update): offer</para>
	/// </summary>
		public const string offerMessage = "offer";
	/// <summary>
	/// <para>Серверная команда(Update): hide_voxels</para>
	/// </summary>
		public const string hideVoxelsMessage = "hide_voxels";
	/// <summary>
	/// <para>Серверная команда(Update): battle_stat</para>
	/// </summary>
		public const string battleStatMessage = "battle_stat";
	/// <summary>
	/// <para>Серверная команда(Update): players_update</para>
	/// </summary>
		public const string playersUpdateMessage = "players_update";
	/// <summary>
	/// <para>Серверная команда(Update): pvp_player</para>
	/// </summary>
		public const string pvpPlayerMessage = "pvp_player";
	/// <summary>
	/// <para>Серверная команда(Update): player_in</para>
	/// </summary>
		public const string playerInMessage = "player_in";
	/// <summary>
	/// <para>Серверная команда(Update): player_exit</para>
	/// </summary>
		public const string playerExitMessage = "player_exit";
	/// <summary>
	/// <para>Серверная команда(Update): player_spawn</para>
	/// </summary>
		public const string playerSpawnMessage = "player_spawn";
	/// <summary>
	/// <para>Серверная команда(Update): change_skin</para>
	/// </summary>
		public const string changeSkinMessage = "change_skin";
	/// <summary>
	/// <para>Серверная команда(Update): player</para>
	/// </summary>
		public const string playerMessage = "player";
	/// <summary>
	/// <para>Серверная команда(Update): other_player_item</para>
	/// </summary>
		public const string otherPlayerItemMessage = "other_player_item";
	/// <summary>
	/// <para>Серверная команда(Update): player_stat</para>
	/// </summary>
		public const string playerStatMessage = "player_stat";
	/// <summary>
	/// <para>Серверная команда(Update): player_hide</para>
	/// </summary>
		public const string playerHideMessage = "player_hide";
	/// <summary>
	/// <para>Серверная команда(Update): building</para>
	/// </summary>
		public const string buildingMessage = "building";
	/// <summary>
	/// <para>Серверная команда(Update): unlocked_artikul</para>
	/// </summary>
		public const string unlockedArtikulMessage = "unlocked_artikul";
	/// <summary>
	/// <para>Серверная команда(Update): goal</para>
	/// </summary>
		public const string goalMessage = "goal";
	/// <summary>
	/// <para>Серверная команда(Update): goal_object</para>
	/// </summary>
		public const string goalObjectMessage = "goal_object";
	/// <summary>
	/// <para>Серверная команда(Update): marathon</para>
	/// </summary>
		public const string marathonMessage = "marathon";
	/// <summary>
	/// <para>Серверная команда(Update): start_stage</para>
	/// </summary>
		public const string startStageMessage = "start_stage";
	/// <summary>
	/// <para>Серверная команда(Update): fin_instance</para>
	/// </summary>
		public const string finInstanceMessage = "fin_instance";
	/// <summary>
	/// <para>Серверная команда(Update): change_players_side</para>
	/// </summary>
		public const string changePlayersSideMessage = "change_players_side";
	/// <summary>
	/// <para>Серверная команда(Update): stage_player</para>
	/// </summary>
		public const string stagePlayerMessage = "stage_player";
	/// <summary>
	/// <para>Серверная команда(Update): sync_instance</para>
	/// </summary>
		public const string syncInstanceMessage = "sync_instance";
	/// <summary>
	/// <para>Серверная команда(Update): member</para>
	/// </summary>
		public const string memberMessage = "member";
	/// <summary>
	/// <para>Серверная команда(Update): quest</para>
	/// </summary>
		public const string questMessage = "quest";
	/// <summary>
	/// <para>Серверная команда(Update): quest_task</para>
	/// </summary>
		public const string questTaskMessage = "quest_task";
	/// <summary>
	/// <para>Серверная команда(Update): quest_loot</para>
	/// </summary>
		public const string questLootMessage = "quest_loot";
	/// <summary>
	/// <para>Серверная команда(Update): requirement</para>
	/// </summary>
		public const string requirementMessage = "requirement";
	/// <summary>
	/// <para>Серверная команда(Update): MobsGrid</para>
	/// </summary>
		public const string mobsGridMessage = "MobsGrid";
	/// <summary>
	/// <para>Серверная команда(Update): MobsGridCell</para>
	/// </summary>
		public const string mobsGridCellMessage = "MobsGridCell";
	/// <summary>
	/// <para>Серверная команда(Update): player_use_item</para>
	/// </summary>
		public const string playerUseItemMessage = "player_use_item";
	/// <summary>
	/// <para>Серверная команда(Update): dialog</para>
	/// </summary>
		public const string dialogMessage = "dialog";
	/// <summary>
	/// <para>Серверная команда(Update): mob</para>
	/// </summary>
		public const string mobMessage = "mob";
	/// <summary>
	/// <para>Серверная команда(Update): mob_damage</para>
	/// </summary>
		public const string mobDamageMessage = "mob_damage";
	/// <summary>
	/// <para>Серверная команда(Update): mob_state_data</para>
	/// </summary>
		public const string mobStateDataMessage = "mob_state_data";
	/// <summary>
	/// <para>Серверная команда(Update): mob_change_owner</para>
	/// </summary>
		public const string mobChangeOwnerMessage = "mob_change_owner";
	/// <summary>
	/// <para>Серверная команда(Update): mob_out</para>
	/// </summary>
		public const string mobOutMessage = "mob_out";
	/// <summary>
	/// <para>Серверная команда(Update): mob_in</para>
	/// </summary>
		public const string mobInMessage = "mob_in";
	/// <summary>
	/// <para>Серверная команда(Update): chunk</para>
	/// </summary>
		public const string chunkMessage = "chunk";
	/// <summary>
	/// <para>Серверная команда(Update): player_sync_voxels</para>
	/// </summary>
		public const string playerSyncVoxelsMessage = "player_sync_voxels";
	/// <summary>
	/// <para>Серверная команда(Update): map_chunks</para>
	/// </summary>
		public const string mapChunksMessage = "map_chunks";
	/// <summary>
	/// <para>Серверная команда(Update): voxel_change</para>
	/// </summary>
		public const string voxelChangeMessage = "voxel_change";
	/// <summary>
	/// <para>Серверная команда(Update): chunk_diff</para>
	/// </summary>
		public const string chunkDiffMessage = "chunk_diff";
	/// <summary>
	/// <para>Серверная команда(Update): loot</para>
	/// </summary>
		public const string lootMessage = "loot";
	/// <summary>
	/// <para>Серверная команда(Update): voxel_change_list</para>
	/// </summary>
		public const string voxelChangeListMessage = "voxel_change_list";
	/// <summary>
	/// <para>Серверная команда(Update): voxel_change_data</para>
	/// </summary>
		public const string voxelChangeDataMessage = "voxel_change_data";
	/// <summary>
	/// <para>Серверная команда(Update): VoxelCluster</para>
	/// </summary>
		public const string voxelClusterMessage = "VoxelCluster";
	/// <summary>
	/// <para>Серверная команда(Update): VoxelClustersList</para>
	/// </summary>
		public const string voxelClustersListMessage = "VoxelClustersList";
	}
}
