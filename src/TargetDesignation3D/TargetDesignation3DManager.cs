using PlayerCameraModule;
using PlayerModule.MyPlayer;
using SolleTo.Infrastructure;

namespace TargetDesignation3D
{
    /// <summary>
    /// The 3D pointer of the current map before the player camera: each frame the direction from the
    /// player to the model's target is set, and the pointer turns toward it; it hides while there is
    /// no target or the player is near it.
    /// </summary>
    public class TargetDesignation3DManager : SharedObject
    {
        private const int EffectsLayer = 19;

        private TargetDesignation3DModel model_;
        private MyPlayerModel myPlayerModel_;
        private UnityEvent unityEvent_;

        public TargetDesignation3DArrowModel ArrowModel { get; private set; }

        public TargetDesignation3DArrow Arrow { get; private set; }

        public override void OnDataLoaded()
        {
            GetSharedObject(out model_);
            GetSharedObject(out myPlayerModel_);
            GetSharedObject(out unityEvent_);
            ArrowModel = new TargetDesignation3DArrowModel();
            Arrow = new TargetDesignation3DArrow(ArrowModel, GetSharedObject<PlayerCameraManager>().Transform, EffectsLayer, (int) GameContext.Game);
            unityEvent_.Subscribe(UnityEventType.Update, Update);
        }

        public override void Dispose()
        {
            if (Arrow != null)
            {
                unityEvent_.Unsubscribe(UnityEventType.Update, Update);
                Arrow.Dispose();
            }
        }

        private void Update()
        {
            model_.direction = model_.target - myPlayerModel_.model.Position;
            model_.hidden = !model_.target.HasValue || model_.hiddenByDistance;
            Arrow.Update();
        }
    }
}
