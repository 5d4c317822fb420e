namespace PlayersRatingsModule
{
    /// <summary>
    /// A team's kills, and how many of its players left the match.
    /// </summary>
    public class TeamRatingsModel
    {
        public int kills;
        public int leavers;
    }
}
