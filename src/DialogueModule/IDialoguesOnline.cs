/*
 * Shared object that sends a read notice for a mob dialog id.
 */
using RemoteData;

namespace DialogueModule
{
  public interface IDialoguesOnline : ISharedObject
  {
    void SendDialogueRead(int mobDialogId);
  }
}
