namespace LastCraftMoneyModule
{
    /// <summary>
    /// Shows an amount of one money type in its widget; with setIcon, the widget's icon becomes the
    /// money's ("money_" and the type).
    /// </summary>
    public class MoneyAmountWidget
    {
        private readonly MoneyAmountWidgetHierarchy hierarchy_;

        public MoneyAmountWidget(int moneyType, MoneyAmountWidgetHierarchy hierarchy, bool setIcon)
        {
            hierarchy_ = hierarchy;
            if (setIcon)
            {
                hierarchy_.icon.spriteName = "money_" + moneyType;
            }
        }

        public void SetAmount(int amount)
        {
            hierarchy_.amount.text = amount.ToString();
        }
    }
}
