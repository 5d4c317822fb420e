using System;
using System.Collections.Generic;

namespace PlayerModule.MyPlayer
{
    /// <summary>
    /// The player's money by money type, as the server last gave it. IsEnoughMoney reports a
    /// shortfall through InsufficientMoney (how much is missing, the money type).
    /// </summary>
    public class PlayerMoneyModel
    {
        private readonly Dictionary<int, int> amounts_ = new Dictionary<int, int>();

        public event Action<int> MoneyAmountUpdated;
        public event Action<int, int> InsufficientMoney;

        /// <summary>
        /// The amount of the hard currency (MoneySettings.crystalId).
        /// </summary>
        public int CrystalsAmount
        {
            get { return GetMoneyAmount(MoneyModule.MoneyTypesContentMap.MoneySettings.crystalId); }
        }

        public int GetMoneyAmount(int moneyType)
        {
            int amount;
            return amounts_.TryGetValue(moneyType, out amount) ? amount : 0;
        }

        public void SetMoneyAmount(int moneyType, int amount)
        {
            amounts_[moneyType] = amount;
            MoneyAmountUpdated.SafeInvoke(moneyType);
        }

        public bool IsEnoughMoney(int price, int moneyType)
        {
            int amount = GetMoneyAmount(moneyType);
            if (amount >= price)
            {
                return true;
            }
            InsufficientMoney.SafeInvoke(price - amount, moneyType);
            return false;
        }
    }
}
