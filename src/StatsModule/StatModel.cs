using System;
using SolleTo.Utils;

namespace StatsModule
{
    /// <summary>
    /// One stat: its bonus (a flat value or a percent) and the real value the game works out from
    /// it; Updated asks for that work.
    /// </summary>
    public class StatModel
    {
        public string Id             { get; private set; }
        public float  Value          { get; private set; }
        public bool   IsPercentValue { get; private set; }
        public float  RealValue      { get; set; }

        public event Action Updated;

        public StatModel(string id)
        {
            Id = id;
        }

        /// <summary>
        /// Sets the bonus: the percent where one is given, else the flat value.
        /// </summary>
        public void Set(float value, float valuePct)
        {
            IsPercentValue = valuePct != 0f;
            Value          = IsPercentValue ? valuePct : value;
            InvokeUpdated();
        }

        public void Reset()
        {
            Value          = 0f;
            IsPercentValue = false;
        }

        public void InvokeUpdated()
        {
            Updated.SafeInvoke();
        }
    }
}
