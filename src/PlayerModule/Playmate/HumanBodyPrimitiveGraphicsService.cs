/*
 * Body graphics service for the simple humanoid body. It ignores the requested id and always asks
 * BodySkinModelGraphics for the bundle of the configured simpleHumanoidSkin.
 */
using SolleTo.Infrastructure.FileSystem;
using GraphicsLoaderModule;
using JetBrains.Annotations;
using PlayerModule.Infrastructure;

namespace PlayerModule.Playmate
{
    [UsedImplicitly]
    public class HumanBodyPrimitiveGraphicsService : GraphicsService
    {
        public override bool IsBody => true;
        public override GraphicsItemType Type => GraphicsItemType.HumanBodySimple;
        public override bool IsInvariable => true;

        public override bool TryGetFileName(int id, out string fileName)
        {
            var skinId = PlayerContentMap.PlayerEntity.simpleHumanoidSkin;
            return BodySkinModelGraphics.GetSkinBundleName(skinId, out fileName);
        }
    }
}
