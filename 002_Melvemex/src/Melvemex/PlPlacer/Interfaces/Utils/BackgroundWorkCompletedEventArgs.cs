using System;

namespace Melvemex.PlPlacer.Interfaces.Utils
{
    /// <summary>
    /// Arguments of <see cref="IBackgroundWorkerWithProgress.BackgroundWorkCompleted"/>.
    /// </summary>
    internal class BackgroundWorkCompletedEventArgs : EventArgs
    {
    }
}
