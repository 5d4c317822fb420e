/*
 * Pairs an input source with one entry and tracks its report state. MarkReleased unsubscribes
 * itself, so it runs once and flags the hold as ended.
 */
using SolleTo.Infrastructure;

namespace InteractiveInput
{
    public class InteractiveInputInstance
    {
        public InputSource source;
        public PlayerInteractiveEntries entry;
        public bool reported;
        public bool reportPending;
        public bool valid;
        public bool released;

        public void MarkReleased(InputInstance inputInstance) {
            inputInstance.ClickUtility.Released -= MarkReleased;
            released = true;
        }
    }
}
