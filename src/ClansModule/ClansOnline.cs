/*
 * Empty messenger API subtype; the clans module registers it for context 6.
 */
using Online;

namespace ClansModule
{
    public class ClansOnline : SwitchableOnlineMessengerApi
    {
    }
}
