/*
 * Dialog window view contract: show with DialogWindowArgs, hide with a closable flag, reset,
 * confirm or cancel, plus a VisibleChanged event beside Visible.
 */
using System;
using SolleTo.Infrastructure;
using UnityEngine;

namespace WindowsModule
{
    public interface IDialogWindowView : ISharedObject
    {
        event Action VisibleChanged;

        bool Visible { get; }
        bool Closable { get; }
        string Text { get; }
        void Show(DialogWindowArgs args);
        void Hide(bool makeClosable);
        void Reset();
        void Confirm();
        void Cancel();
    }
}
