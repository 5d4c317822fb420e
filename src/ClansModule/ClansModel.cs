/*
 * Empty shared object; the clans module registers it for context 2.
 */
using SolleTo.Infrastructure;
using Online;

namespace ClansModule
{
    public class ClansModel : SharedObject
    {
    }
}
