/*
 * Two same-named static classes, one in the HeapObjectProfiling namespace and one global, each
 * with an empty StartReport.
 */
using UnityEngine;

namespace HeapObjectProfiling
{
    public static class HeapObjectsManager
    {
        public static void StartReport()
        {
        }
    }
}

public static class HeapObjectsManager
{
    public static void StartReport()
    {
    }
}
