using System;

namespace ExperienceModule
{
    /// <summary>
    /// Tells the experience views that experience was gained.
    /// </summary>
    public class ExperienceManager : SharedObject
    {
        public event Action<int> ExpGainCompleted;

        public void InvokeExpGainCompleted(int exp)
        {
            ExpGainCompleted.SafeInvoke(exp);
        }
    }
}
