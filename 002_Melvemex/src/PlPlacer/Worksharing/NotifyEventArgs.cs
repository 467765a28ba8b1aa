/*
 * Carries a message and the buttons to show to a Notify subscriber, and gives that subscriber
 * Result so it can hand its answer back.
 */
using System;
using System.Runtime.CompilerServices;
using Melvemex.Revit.Worksharing;

namespace PlPlacer.Worksharing
{
    public class NotifyEventArgs : EventArgs
    {
        private readonly string message;
        private readonly MessageBoxButtonEnum
          buttons;
        /// <summary>
        /// Stays false unless a handler sets it, so with no subscriber AskOwnedByOtherUser reads a
        /// No answer; for OK-only notifications the value is not read.
        /// </summary>
        private bool result;

        public string Message
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return this.message;
            }
        }

        public MessageBoxButtonEnum Buttons
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return this.buttons;
            }
        }

        public bool Result
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return this.result;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                this.result = value;
            }
        }

        /// <summary>
        /// Message and buttons are fixed here; only Result can change afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NotifyEventArgs(
          string a,
          MessageBoxButtonEnum
            b)
        {
            this.message = a;
            this.buttons = b;
        }
    }
}
