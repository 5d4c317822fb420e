/*
 * Holds references set in the editor to the crystals widget's button, its widget, and its money
 * and fuel amount displays.
 */
using UnityEngine;
using LastCraftMoneyModule;

namespace BankModule
{
    public class CrystalWidgetHierarchy : MonoBehaviour
    {
        public UIButton button;
        public UIWidget buttonWidget;
        public MoneyAmountWidgetHierarchy moneyAmount;
        public MoneyAmountWidgetHierarchy fuelAmount;
    }
}
