/*
 * Marks the wrapped file as already loaded at construction and again on Start, so callers get the
 * loaded notification with no actual read and no per-frame work.
 */
namespace SolleTo.Infrastructure.FileSystem
{
    public class EditorLoadFileTask : LoadFileTask
    {
        public EditorLoadFileTask(FileHolder file) : base(file)
        {
            file.fileGetter = this;
            State = LoadState.Loaded;
            InvokeLoaded();
        }

        public override void Start()
        {
            State = LoadState.Loaded;
            InvokeLoaded();
        }

        public override void UnityUpdate()
        {
        }
    }
}
