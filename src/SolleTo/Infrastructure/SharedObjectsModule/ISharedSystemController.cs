/*
 * Contract for creating, initializing and disposing the contexts that hold shared objects.
 */
namespace SolleTo.Infrastructure.SharedObjectsModule
{
    public interface ISharedSystemController
    {
        void Init(int contextsAmount);

        void InitContexts(params int[] contexts);

        void DisposeCurrent();

        void Dispose();
    }
}
