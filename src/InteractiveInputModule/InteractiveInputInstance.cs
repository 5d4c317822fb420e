/*
 * Per-input state tracking an interactive entry, its source and report, release and validity
 * flags.
 */
using SolleTo.Infrastructure;

namespace InteractiveInputModule
{
    public class InteractiveInputInstance
    {
        public PlayerInteractiveEntries entry;
        public bool reported;
        public bool reportPending;
        public bool released;
        public InputSource source;
        public bool valid;

        /// <summary>
        /// Matches the Released handler signature and unsubscribes itself first, so each
        /// subscription marks release once.
        /// </summary>
        public void MarkReleased(InputInstance inputInstance)
        {
            inputInstance.ClickUtility.Released -= MarkReleased;
            released = true;
        }
    }
}
