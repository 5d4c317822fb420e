using InteractiveInputModule;

namespace CraftyVoxelEngine
{
    /// <summary>
    /// Building and digging on the current map: the rules (logic) over what the player aims at
    /// (model), carried out by the controller when the player's input asks to build or dig.
    /// </summary>
    public class VoxelInteraction : SharedObject
    {
        public VoxelInteractionModel model;
        public VoxelInteractionLogic logic;
        public VoxelInteractionController controller;

        private InteractiveInputModel inputModel_;

        /// <summary>
        /// The model is fetched here, before any Init, so zones made while the map loads can add
        /// their validators.
        /// </summary>
        public VoxelInteraction()
        {
            Shared.Get(out model);
            logic = new VoxelInteractionLogic(model);
            controller = new VoxelInteractionController(Shared.Get<VoxelEngine>(), model);
        }

        public override void OnDataLoaded()
        {
            GetSharedObject(out inputModel_);
            inputModel_.InputActionChanged.Subscribe(HandleInputActionChanged);
        }

        public override void Dispose()
        {
            if (inputModel_ != null)
            {
                inputModel_.InputActionChanged.Unsubscribe(HandleInputActionChanged);
            }
        }

        /// <summary>
        /// Build puts the selected block in the free cell aimed at; Dig digs the voxel aimed at.
        /// </summary>
        private void HandleInputActionChanged()
        {
            switch (inputModel_.InputAction)
            {
                case InputPlayerAction.Build:
                    if (logic.AllowBuild(false))
                    {
                        controller.SetVoxel();
                    }
                    break;
                case InputPlayerAction.Dig:
                    if (model.rayHit.success && logic.AllowDig(false, model.rayHit.Full))
                    {
                        controller.HitVoxel(model.rayHit.Full);
                    }
                    break;
            }
        }
    }
}
