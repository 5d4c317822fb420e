/*
 * Loads bank content by filling the key names, reading the inapps section into a static table
 * keyed by int, and then running the base deserialization.
 */
using System.Collections.Generic;
using SolleTo.Content;
using SolleTo.ContentConfigs;

namespace BankModule
{
    public class BankContentMap : ContentMapBase
    {
        public static Dictionary<int, InappsEntries> Inapps;

        public override void Deserialize()
        {
            BankContentKeys.Deserialize();
            Inapps = ReadInt<InappsEntries>(BankContentKeys.inapps);
            base.Deserialize();
        }
    }
}
