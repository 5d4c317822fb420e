/*
 * Carries one input event into InputMediator: where it came from, its hold type, an optional
 * action filter, and the input instance whose position and release the mediator uses.
 */
using SolleTo.Infrastructure;
using SolleTo.Utils;
using UnityEngine;

namespace InteractiveInputModule
{
    public class InputSource
    {
        /// <summary>
        /// Null or empty means every entry is considered.
        /// </summary>
        public InputPlayerAction[] playerActions;
        public InputInstance inputInstance;
        public int source;
        public int holdType;
        public bool exceptionReported;
        public Vector3 position;
        public bool released;
        /// <summary>
        /// True from construction until InputMediator.ProcessInput finishes its first pass over
        /// this source.
        /// </summary>
        public bool virgin;

        public InputSource(InputInstance inputInstance, int source, int holdType, params InputPlayerAction[] playerActions)
        {
            virgin = true;
            this.source = source;
            this.holdType = holdType;
            this.playerActions = playerActions;
            this.inputInstance = inputInstance;
        }

        public override string ToString()
        {
            string sourceName = PlayerInteractiveData.Source.ToString(source);
            string holdTypeName = PlayerInteractiveData.HoldType.ToString(holdType);
            return string.Format("InputSource {0} {1} [{2}]", sourceName, holdTypeName, ArrayUtils.ArrayToString(playerActions, ", "));
        }
    }
}
