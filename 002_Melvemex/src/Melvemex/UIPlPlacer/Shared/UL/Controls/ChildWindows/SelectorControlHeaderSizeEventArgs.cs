using System;
using System.Windows;

namespace Melvemex.UIPlPlacer.Shared.UL.Controls.ChildWindows
{
    /// <summary>New size of a selector control's header.</summary>
    public class SelectorControlHeaderSizeEventArgs : EventArgs
    {
        public SelectorControlHeaderSizeEventArgs(Size size)
        {
            Size = size;
        }

        public Size Size { get; }
    }

    public delegate void SelectorControlSizeChangedHandler(SelectorControlHeaderSizeEventArgs e);
}
