// Stand-in for UnityEngine's AnimationCurve: keys of time and value, evaluated by straight lines between them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationCurve
    {
        private readonly List<Vector2> keys_ = new List<Vector2>();

        /// <summary>Adds a key in time order; its index.</summary>
        public int AddKey(float time, float value)
        {
            int index = 0;
            while (index < keys_.Count && keys_[index].x < time)
            {
                index++;
            }
            keys_.Insert(index, new Vector2(time, value));
            return index;
        }

        /// <summary>The value at time: the first or last key's outside them, 0 with no keys.</summary>
        public float Evaluate(float time)
        {
            if (keys_.Count == 0)
            {
                return 0f;
            }
            if (time <= keys_[0].x)
            {
                return keys_[0].y;
            }
            for (int i = 1; i < keys_.Count; i++)
            {
                if (time <= keys_[i].x)
                {
                    Vector2 a = keys_[i - 1];
                    Vector2 b = keys_[i];
                    return Mathf.Lerp(a.y, b.y, (time - a.x) / (b.x - a.x));
                }
            }
            return keys_[keys_.Count - 1].y;
        }
    }
}
