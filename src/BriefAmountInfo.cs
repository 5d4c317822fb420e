/// <summary>
/// An amount of money, as a label pair shows it.
/// </summary>
public class BriefAmountInfo
{
    public int amount;

    /// <summary>
    /// An amount of the hard currency (crystals).
    /// </summary>
    public static BriefAmountInfo GetHardCurrency(int amount)
    {
        return new BriefAmountInfo { amount = amount };
    }
}
