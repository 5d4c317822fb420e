/// <summary>
/// Event field names and event ids. The names here are mostly upper case, unlike the camelCase keys
/// in StatisticsDataKey.
/// </summary>
public class StatisticsMap
{
    public const string PURHASE_ORDER_ID = "PURHASE_ORDER_ID";
    public const string PURHASE_REVENUE = "PURHASE_REVENUE";
    public const string PURHASE_CONTENT_TYPE = "PURHASE_CONTENT_TYPE";
    public const string PURHASE_CONTENT_ID = "PURHASE_CONTENT_ID";
    public const string PURHASE_CURRENCY = "PURHASE_CURRENCY";
    public const string PLAYER_LEVEL = "PLAYER_LEVEL";
    public const string SESSION_PLAY_TIME = "SESSION_PLAY_TIME";
    public const string LOT_ID = "LOT_ID";
    public const string DAYS_FROM_REGISTRATION = "DAYS_FROM_REGISTRATION";
    public const string MAP_ID = "MAP_ID";
    public const string PLAY_TIME_INTERVAL = "PLAY_TIME_INTERVAL";
    public const string SESSIONS_COUNT = "SESSIONS_COUNT";
    public const string DEATH_REASON = "DEATH_REASON";
    public const string ACTIVE_QUEST_ID = "ACTIVE_QUEST_ID";
    public const string KILLER_MOB_ID = "KILLER_MOB_ID";
    /// <summary>
    /// Fields attached to EXCEPTION events.
    /// </summary>
    public const string EXCEPTION_ID = "excId";
    public const string EXCEPTION_ERROR1 = "excErr1";
    public const string EXCEPTION_ERROR2 = "excErr2";
    public const string QUEST_PROGRESS_ID = "questProgressId";
    public const string QUEST_PROGRESS_VALUE = "questProgressValue";

    /// <summary>
    /// These ids overlap the AF range numbers, so they belong to a different event channel.
    /// </summary>
    public const int INAPP_PURCHASE_START = 1001;
    public const int INAPP_PURCHASE_COMPLETE = 1002;

    /// <summary>
    /// Attribution event ids. The numbers are sent as they are, so existing values must not be
    /// renumbered.
    /// </summary>
    public const int AF_PURCHASE = 1;                                           // + Модуль покупок.
    public const int AF_FIRST_BUY = 2;                                          // после первой покупки.
    public const int AF_TUTORUAL_PROGRESS = 3;                                  // каждый раз когда достигает новый этап.
    public const int AF_LAUNCH = 4;                                             // всегда при запуске.
    public const int AF_AD_SEEN_VIDEO = 5;                                      // при запуске рекламы.
    public const int AF_LVL_ACHIEVED = 6;                                       // после достижения уровня.
    public const int AF_QUEST_COMPLETE = 7;                                     // после окончания любого квеста.
    public const int AF_FIRST_COMICS_SHOWN = 8;                                 // комиксы показаны.
    public const int AF_DEFAULT_SKIN_CHANGED = 9;                               // стартовый скин меняется.
    public const int AF_GAME_STARTED = 10;                                      // игра начинается.
    public const int AF_AVAREGE_FPS = 11;                                       // средний фпс.
    public const int AF_ENTERIN_CHEST_1_ZONE_WITH_QUEST = 12;                   // заходит в 1 зону у сундука с квестом.
    public const int AF_TUTORIAL_ZOMBIE_KILLED = 13;                            // убил первого зомби с автоматом.
    public const int AF_FIRST_BACKPACK_LOOT_TAKEN = 14;                         // первый лут от бандита.
    public const int AF_ENTERED_IN_GATE_ZONE = 15;                              // зашел в зону ворот.
    public const int AF_DAMAGE_FROM_BANDITS_RECIEVED = 16;                      // получает урон от бандита.
    public const int AF_DIED_BECAUSE_BANDITS = 17;                              // умирает от рук бандита.
    public const int AF_START_MOVING_AFTER_BANDITS = 18;                        // начал двигаться после боя с бандитами.
    public const int AF_ENTERIN_CHEST_2_ZONE_WITH_QUEST = 19;                   // заходит во 2 зону у сундука с квестом.
    public const int AF_CRAFT_BUTTON_CLICKED_WITH_QUEST = 20;                   // открывает окно крафт с квестом.
    public const int AF_AXE_RECIPE_CLICKED_WITH_QUEST = 21;                     // нажмет на рецепт топора с квестом.
    public const int AF_ENTERIN_CHEST_3_ZONE_WITH_QUEST = 22;                   // заходит в 3 зону у сундука с квестом.
    public const int AF_PUT_ON_QUEST_CLOTHES = 23;                              // одевает квестовый предмет.
    public const int AF_ENTERIN_CAR_ZONE_FIRST = 24;                            // заходит в 1 зону у машины.
    public const int AF_ENTERIN_CHEST_4_ZONE_WITH_QUEST = 25;                   // заходит в 4 зону у сундука с квестом.
    public const int AF_ENTERIN_CAR_ZONE_SECOND = 26;                           // заходит в 2 зону у машины.
    /// <summary>
    /// 27 is not used in this list.
    /// </summary>
    public const int AF_MOVING_ON_THE_BASE_STARTED = 28;                        // начал двигаться по базе.
    public const int AF_SHERIFF_CLICKED = 29;                                   // нажал на шерифа.
    public const int AF_GENERATOR_TERMINAL_CLICKED = 30;                        // открыл терминальчик.
    public const int AF_GENERATOR_QUEST_TAKEN = 31;                             // взял квест с терминала.
    public const int AF_MAP_BUTTON_CLICKED_WITH_QUEST = 32;
    public const int AF_MOVED_TO_OLDFARM_WITH_QUEST = 33;                       // пошел в fromold ферму.
    public const int AF_MOVED_TO_ANOTHER_LOCATION_WITH_QUEST = 34;              // пошел на базу с квестом.
    public const int AF_TUTORIAL_DIED_FOR_UNPLANE_REASON = 35;                  // умер первый раз не по плану.
    public const int AF_CHEST_CLICKED = 36;                                     // сундук открыт.
    public const int AF_CHEST_STUFF_TAKEN = 37;                                 // подобрал что то в сундуке.    
    public const int AF_COMICS_WATCH_STARTED = 38;                              // начало просмотра комиксов.
    public const int AF_COMICS_WATCH_ENED = 39;                                 // конец просмотра комиксов.
    public const int AF_CRITICAL_EXCEPTION_CATCHED = 40;                        // поймали ошибку которая не дает играть игроку.
    /// <summary>
    /// Marked obsolete, so any use of it raises a compiler warning.
    /// </summary>
    [System.Obsolete]
    public const int AF_BASE_LOADING_ENDED = 41;                                // завершение загрузки базы, для дебага.
    public const int AF_START_BUILDING_UPGRADE1 = 42;                           // прокачки 1 здания.
    public const int AF_START_BUILDING_UPGRADE2 = 43;                           // прокачки 2 здания.
    public const int AF_START_BUILDING_UPGRADE3 = 44;                           // прокачки 3 здания.
    public const int AF_MOVING_IN_TUTORIAL_STARTED = 45;                        // начинает двигаться.
    public const int AF_HEAD_ROTATION_IN_TUTORIAL_STARTED = 46;                 // начал ворочать головой.
    public const int AF_TUTORIAL_ZOMBIE_SHOT_HAPPENED = 47;                     // случился первый выстрел в зомби.
    /// <summary>
    /// Sent with a progress value from 0 to 100.
    /// </summary>
    public const int AF_LOAD_ISLAND_PROGRESS = 48;                              // грузит остров - 0%...100%.
    public const int BUY_INAPP_RESPONSE = 49;                                   // пришел ответ оплаты анмита АФ статистике.
    public const int AF_QUEST_SORT_COMPLETE = 50;                               // после окончания любого квеста по сортировке.
    public const int BUY_INAPP_STARTED = 51;                                    // запущена покупка инап.
    public const int AF_WORLD_MAP_OPENED = 52;                                  // открыта карта мира.
    public const int AF_MOVED_TO_OLDFARM_FIRSTTIME = 53;                        // зашел в олд ферму без квеста.
    public const int AF_FIRST_LOOT_OLDFARM_METAL = 54;                          // первый лут с металла.
    /// <summary>
    /// Fires once 10 pieces of metal have been gathered.
    /// </summary>
    public const int AF_YOUNG_GATHERER_REQUIREMENT_METAL = 55;                  // набрал 10 кусков металла /требование младший сборщик/.
    public const int AF_FIRST_LOOT_OLDFARM_WOOD = 56;                           // первый лут с дерева.
    /// <summary>
    /// Fires once 20 pieces of wood have been gathered.
    /// </summary>
    public const int AF_YOUNG_GATHERER_REQUIREMENT_WOOD = 57;                   // набрал 20 кусков древесины /требование младший сборщик/.
    public const int AF_YOUNG_GATHERER_COMPLETED = 58;                          // выполнено задание младший сборщик вернулся на пепелище.
    public const int AF_MOVED_TO_BASE_FIRSTTIME = 59;     
    public const int AF_AD_WATCHED = 60;                                        // всегда когдо показывается реклама.
    public const int AF_LVL_UP = 61;                                            // лев ап.
    public const int AF_GAME_ENTERED_DAY = 62;                                  // дата захода в игру.
    public const int AF_FIRST_DEATH = 63;                                       // первая смерть
    /// <summary>
    /// Reports any error, with its details in the excId, excErr1 and excErr2 fields.
    /// </summary>
    public const int EXCEPTION = 64;                                            // когда случается какая-либо ошибка.
    public const int QUEST_PROGRESS = 65;                                       // когда был получен триггер о прогрессе квеста.
}
