using System;

namespace RibbonManagement
{
    /// <summary>
    /// Arguments of IRibbonManager.CommandRequested.
    /// </summary>
    public class CommandRequestedEventArgs : EventArgs
    {
    }
}
