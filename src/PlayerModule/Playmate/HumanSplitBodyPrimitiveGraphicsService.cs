/*
 * Graphics service for the split human body frame. It ignores the requested id and resolves the
 * bundle of playerFrameNonSkinned. Children are anchored by name, with rotation reset when they
 * are parented.
 */
using UnityEngine;
using SolleTo.Infrastructure.FileSystem;
using GraphicsLoaderModule;
using JetBrains.Annotations;
using PlayerModule.Infrastructure;

namespace PlayerModule.Playmate
{
    [UsedImplicitly]
    public class HumanSplitBodyPrimitiveGraphicsService : GraphicsService
    {
        public override bool IsInvariable => true;
        public override AnchorMode AnchorMode => AnchorMode.AllChilrenByName;
        public override bool ResetRotationOnAnchorParenting => true;
        public override GraphicsItemType Type => GraphicsItemType.HumanSplitBodySimple;

        public override bool TryGetFileName(int id, out string fileName)
        {
            var skinId = PlayerContentMap.PlayerEntity.playerFrameNonSkinned;
            return BodySkinModelGraphics.GetSkinBundleName(skinId, out fileName);
        }
    }
}
