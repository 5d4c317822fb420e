namespace HudSystem
{
    /// <summary>
    /// Определеяет набор элементов интерфейса, отвечающих за таблицу рейтинга игроков.
    /// </summary>
    /// <remarks>Для каждой игры задейстованы номернклатуры реюзабельных элементов интерфейса. Здесь, в частности, номинируется набор 
    /// счётчиков для отображения набранных очков PVP-DM.
    /// </remarks>
    public class PlayersRatingsTableUiElements
    {
        /// <summary>
        /// Счётчик очков.
        /// </summary>
        public const int PVP_DEATHMATCH_SCORE_COUNTERS = 48;
    }
}
