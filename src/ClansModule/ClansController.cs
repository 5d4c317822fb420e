/*
 * Empty shared object; the clans module registers it for context 2.
 */
using SolleTo.Infrastructure;

namespace ClansModule
{
    public class ClansController : SharedObject
    {
    }
}
