/*
 * Disposable body view with a type id, a graphics bundle, skin and item support flags, Load, Init
 * and SetModel calls, and an Updated event.
 */
using GraphicsLoaderModule;
using System;

namespace PlayerModule.Playmate
{
    public interface IBodyView : IDisposable
    {
        event Action Updated;
        int Type { get; set; }

        GraphicsAnimatorBundle graphics { get; }

        bool supportsSkin { get; }
        bool supportsItem { get; }

        void Load();

        void Init();
        void SetModel(PlayerModel model);
    }
}
