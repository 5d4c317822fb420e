/*
 * Registers a WordFilterManager as a shared object on the given layer.
 */
namespace WordFilter
{
    public class WordFilterModule
    {
        public static void InitModule(int layer)
        {
            Shared.Add<WordFilterManager>(layer);
        }
    }
}
