// Stand-in for UnityEngine's Animator: remembers the triggers and states it is given and animates nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly HashSet<string> triggers_ = new HashSet<string>();
        private string state_;

        public void SetTrigger(string name)
        {
            triggers_.Add(name);
        }

        public void Play(string stateName)
        {
            state_ = stateName;
        }
    }
}
