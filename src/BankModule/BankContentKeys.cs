/*
 * Holds the string keys used to look up bank content sections and fields. Every field stays null
 * until Deserialize assigns it, so Deserialize must run before any key is read.
 */
namespace BankModule
{
    public class BankContentKeys
    {
        public static string id;
        public static string inapp;
        public static string pf;
        public static string description;
        public static string sort_val;
        public static string currency;
        public static string price;
        public static string money_type;
        public static string money;
        public static string icon;
        public static string flags;
        public static string enabled;
        public static string inapps;
        
        /// <summary>
        /// BankContentMap.Deserialize calls this first, so inapps is set before ReadInt uses it.
        /// Calling it again only reassigns the same values.
        /// </summary>
        public static void Deserialize()
        {
            id = "id";
            inapp = "inapp";
            pf = "pf";
            description = "description";
            sort_val = "sort_val";
            currency = "currency";
            price = "price";
            money_type = "money_type";
            money = "money";
            icon = "icon";
            flags = "flags";
            enabled = "enabled";
            inapps = "inapps";
        }
    }
}
