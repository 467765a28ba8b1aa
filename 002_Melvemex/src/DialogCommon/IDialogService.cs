using System;

namespace DialogCommon
{
    /// <summary>A service that opens the add-in's dialogs over a host window.</summary>
    public interface IDialogService
    {
        void SetOwnerHandle(IntPtr ownerHandle);
    }
}
