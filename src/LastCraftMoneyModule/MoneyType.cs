/*
 * Money kinds are numbered 1, 2 and 4 (Fuel is 1<<2), so each value is a distinct bit.
 */
namespace LastCraftMoneyModule
{
    public enum MoneyType
    {
        Coins = 1,
        Crystals = 2,
        Fuel = 1<<2,
    }
}
