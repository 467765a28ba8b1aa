using System;
using Commands;

namespace NGHNPOCEDFGEDEKBNIALGLKBOFKDCNNIEPDC
{
    /// <summary>The dialogs' command: <see cref="RelayCommand"/> over an action and its can-execute check.</summary>
    public class IMEEKMGJFIDOAJJODHGIPBEOIDKGNNEMLFDD : RelayCommand
    {
        public IMEEKMGJFIDOAJJODHGIPBEOIDKGNNEMLFDD(Action execute, Func<bool> canExecute)
            : base(execute, canExecute)
        {
        }
    }
}
