/*
 * Carries one input event through ProcessInput: its source kind, hold type and action filter, plus
 * state that validators write back while it is checked.
 */
using SolleTo.Infrastructure;
using CraftyVoxelEngine;
using UnityEngine;
using SolleTo.Utils;

namespace InteractiveInput
{
    public class InputSource
    {
        public InputSource(InputInstance inputInstance, int source, int holdType, params InputPlayerAction[] playerActions) {
            this.virgin = true;
            this.source = source;
            this.holdType = holdType;
            this.playerActions = playerActions;
            this.inputInstance = inputInstance;
        }
        
        public int source;
        public int holdType;
        public InputPlayerAction[] playerActions;
        
        public InputInstance inputInstance;
        
        /// <summary>
        /// Written by ValidateRaycast and copied to the model by InputMediator.Report.
        /// </summary>
        public Vector3 position;
        
        /// <summary>
        /// Shared by every entry tried for this source, so ValidateWear raises its error once per
        /// source.
        /// </summary>
        public bool exceptionReported;
        public bool virgin;
        public bool released;

        public override string ToString() {
            var s = PlayerInteractiveData.Source.ToString(source);
            var h = PlayerInteractiveData.HoldType.ToString(holdType);
            return $"InputSource {s} {h} [{ArrayUtils.ArrayToString(playerActions, ", ")}]";
        }
    }
}
