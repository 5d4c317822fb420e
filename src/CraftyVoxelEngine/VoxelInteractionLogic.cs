using System.Collections.Generic;

namespace CraftyVoxelEngine
{
    /// <summary>
    /// The rules of building and digging: a key is allowed when every validator added allows it,
    /// asked in the order they were added; the first to refuse decides.
    /// </summary>
    public class VoxelInteractionLogic
    {
        private readonly List<VoxelInteractionValidator> buildValidators_ = new List<VoxelInteractionValidator>();
        private readonly List<VoxelInteractionValidator> digValidators_ = new List<VoxelInteractionValidator>();
        private readonly VoxelInteractionModel model_;

        public VoxelInteractionLogic(VoxelInteractionModel model)
        {
            model_ = model;
        }

        public void AddBuildValidator(VoxelInteractionValidator validator)
        {
            buildValidators_.Add(validator);
        }

        public void RemoveBuildValidator(VoxelInteractionValidator validator)
        {
            buildValidators_.Remove(validator);
        }

        public void AddDigValidator(VoxelInteractionValidator validator)
        {
            digValidators_.Add(validator);
        }

        public void RemoveDigValidator(VoxelInteractionValidator validator)
        {
            digValidators_.Remove(validator);
        }

        /// <summary>
        /// Whether a block may be built in the free cell the player aims at.
        /// </summary>
        public bool AllowBuild(bool silent)
        {
            return model_.rayHit.success && Validate(buildValidators_, silent, model_.rayHit.Free);
        }

        /// <summary>
        /// Whether a hit may dig the voxel aimed at: a melee one where digging is allowed.
        /// </summary>
        public bool CanDig(bool ranged)
        {
            return !ranged && model_.rayHit.success && AllowDig(true, model_.rayHit.Full);
        }

        public bool AllowDig(bool silent, VoxelKey globalKey)
        {
            return Validate(digValidators_, silent, globalKey);
        }

        private static bool Validate(List<VoxelInteractionValidator> validators, bool silent, VoxelKey globalKey)
        {
            foreach (var validator in validators.ToArray())
            {
                if (!validator(silent, globalKey))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
