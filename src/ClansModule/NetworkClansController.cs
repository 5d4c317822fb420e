/*
 * Empty shared object; the clans module registers it for context 6.
 */
using SolleTo.Infrastructure;

namespace ClansModule
{
    public class NetworkClansController : SharedObject
    {
    }
}
