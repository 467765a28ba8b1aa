using System;

namespace Melvemex.PlPlacer.Interfaces.DataHandling
{
    /// <summary>
    /// Arguments of a <see cref="CommandEventHandler"/> call; the handler receives no sender.
    /// </summary>
    public class CommandEventArgs : EventArgs
    {
    }
}
