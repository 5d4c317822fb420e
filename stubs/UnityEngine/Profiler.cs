// Stand-in for UnityEngine.Profiling's CustomSampler: a named sample that records nothing.
namespace UnityEngine.Profiling
{
    public class CustomSampler
    {
        private CustomSampler()
        {
        }

        public static CustomSampler Create(string name) => new CustomSampler();

        public void End()
        {
        }
    }
}
