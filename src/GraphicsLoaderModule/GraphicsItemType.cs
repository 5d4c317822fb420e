/*
 * Names each kind of graphics item that the loader handles, from plain game objects and body
 * models to animations, artikul models, effects, trails and stubs, each with its own integer from
 * 0 to 22.
 */
namespace GraphicsLoaderModule
{
    using System;

    [Flags]
    public enum GraphicsItemType
    {
        /// <summary>
        /// Zero is also the value of an unset field of this type, so an item that was never
        /// assigned reads as GameObject.
        /// </summary>
        GameObject = 0,
        BodySkinModel = 1,
        BodyMobModel = 2,
        HumanSplitBodyPartTop = 3,
        HumanSplitBodyPartBottom = 4,
        AnimationMobBody = 5,
        AnimationBody = 6,
        AnimationBodySplit = 7,
        AnimationItem = 8,
        AnimationItemFps = 9,
        Shape = 10,
        EquipmentArtikulModel = 11,
        EquipmentArtikulModelMirror = 12,
        UsableArtikulModel = 13,
        UsableArtikulModelFps = 14,
        LootArtikulModel = 15,
        Fx = 16,
        ProjectileFx = 17,
        ArtikulTrail = 18,
        Stub = 19,
        FxOnDemand = 20,
        HumanBodySimple = 21,
        HumanSplitBodySimple = 22,
    }
}
