/*
 * Exposes a single read-only Visible flag for anything whose visibility can be queried.
 */
namespace PlayerModule
{
    public interface IVisible
    {
        bool Visible { get; }
    }
}
