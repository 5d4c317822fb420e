using DG.Tweening;
using ShapesModule;
using SolleTo.Infrastructure;
using UnityEngine;

namespace ShapeInteractionModule
{
    /// <summary>
    /// Opens or closes a door shape: its object swings a quarter turn open, or back, and the task
    /// completes when the swing ends.
    /// </summary>
    public class ToggleShapeDoorStateTask : AsynchronousTask
    {
        private const float DURATION = 0.5f;

        private readonly ShapeInstance shape_;
        private readonly bool opened_;

        public ToggleShapeDoorStateTask(ShapeInstance shape, bool opened)
        {
            shape_ = shape;
            opened_ = opened;
        }

        public override void Start()
        {
            shape_.Model.transform.DOLocalRotate(new Vector3(0, opened_ ? 90 : 0, 0), DURATION).OnComplete(Complete);
        }
    }
}
