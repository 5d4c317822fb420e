// Stand-in for the AppsFlyer plug-in's callback object: the component the SDK would send its results to; none come.
using UnityEngine;

public class AppsFlyerTrackerCallbacks : MonoBehaviour
{
}
