using System;

namespace SolleTo.Infrastructure.SharedObjectsModule
{
    /// <summary>
    /// Puts every object of a context through one state, in the order they were added. Objects
    /// added while the state runs get it too. A failing object is reported and the rest go on.
    /// </summary>
    public static class SharedObjectStateController
    {
        public static void Perform(SharedContextState state, SharedObjects objects, int context)
        {
            for (int i = 0; i < objects.Count; i++)
            {
                var sharedObject = objects[i] as SharedObject;
                if (sharedObject == null)
                {
                    continue;
                }
                try
                {
                    switch (state)
                    {
                        case SharedContextState.Init:
                            sharedObject.Init();
                            break;
                        case SharedContextState.DataLoaded:
                            sharedObject.OnDataLoaded();
                            break;
                        case SharedContextState.Reset:
                            sharedObject.OnReset();
                            break;
                    }
                }
                catch (Exception e)
                {
                    Exc.Report(AnalyticEvents.Error_Shared, "Shared object " + state + " failed", sharedObject, "Context " + context, e);
                }
            }
        }
    }
}
