using UnityEngine;

namespace TargetDesignation3D
{
    /// <summary>
    /// The settings of one 3D pointer: its model (an object model id), size, where it sits before
    /// the camera shown and hidden, how it hides and how fast it turns and hides; Visible shows
    /// it, and visibleByAlpha tells whether it can be seen at its alpha.
    /// </summary>
    public class TargetDesignation3DArrowModel
    {
        public int pointerModelId = 3;
        public float pointerScale = 0.1f;
        public Vector3 screenPosition = new Vector3(0f, -0.3f, 1f);
        public Vector3 hiddenPosition = new Vector3(0f, -1f, 1f);
        public DesignationHidingType hidingType = DesignationHidingType.Shift;
        public bool enableAlphaByClosestTarget;
        public bool flatRotationOnly;
        public float lookDuration = 0.2f;
        public float hideDuration = 0.1f;
        public float hideDistance = 3f;
        public bool Visible = true;
        public bool visibleByAlpha;
    }
}
