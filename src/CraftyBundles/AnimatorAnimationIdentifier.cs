/*
 * Serializable data describing an animator: named layers that hold states and transitions, plus
 * clips that carry timed events. Entries refer to each other through int fields (a state's clip
 * and transitions, a transition's fromState and toState) rather than object references. The
 * ToString overrides give clips and animators readable labels.
 */
using UnityEngine;

namespace CraftyBundles
{
    [System.Serializable]
    public class AnimatorClipDataEntry
    {
        public int id;
        public string name;
        public float duration;
        public AnimatorEventData[] events;

        /// <summary>
        /// The label uses only the name, so two clips with the same name print the same.
        /// </summary>
        public override string ToString()
        {
            return "Clip " + name;
        }
    }

    [System.Serializable]
    public class AnimatorData
    {
        public string name;
        public AnimatorLayerData[] layers;
        public AnimatorClipDataEntry[] clips;

        public override string ToString()
        {
            return name;
        }
    }

    [System.Serializable]
    public class AnimatorEventData
    {
        public int id;
        public string name;
        public float moment;
    }

    [System.Serializable]
    public class AnimatorLayerData
    {
        public string name;
        public AnimatorTransitionData[] transitions;
        public AnimatorStateData[] states;
    }

    [System.Serializable]
    public class AnimatorStateData
    {
        public int id;
        public string name;
        public int clip;
        public int[] transitions;
    }

    [System.Serializable]
    public class AnimatorTransitionData
    {
        public int id;

        public int fromState;
        public int toState;

        public float duration;
        public float exitTime;
        public bool hasExitTime;
        public float offset;
    }
}
