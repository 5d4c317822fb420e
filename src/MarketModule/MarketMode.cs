/*
 * Market operating mode: release, release in the editor, admin or test.
 */
namespace MarketModule
{
    public enum MarketMode
    {
        Release,
        ReleaseEditor,
        Admin,
        Test
    }
}
