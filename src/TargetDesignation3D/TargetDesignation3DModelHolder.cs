using UnityEngine;

namespace TargetDesignation3D
{
    /// <summary>
    /// Links a pointer's object to the model it shows.
    /// </summary>
    public class TargetDesignation3DModelHolder : MonoBehaviour
    {
        public TargetDesignation3DModel model;
    }
}
