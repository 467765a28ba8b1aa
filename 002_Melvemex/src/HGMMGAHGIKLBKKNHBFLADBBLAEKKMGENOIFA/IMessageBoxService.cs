/*
 * Declares a message-box contract: one method builds a view model, and two show a box and return a
 * MessageBoxResult, each with an optional native owner handle.
 */
using System;
using System.Windows;


namespace HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA
{
    public interface IMessageBoxService
    {
        Melvemex.Apps.PresentationFramework.Windows.MessageBoxViewModel CreateMessageBox(string text, string caption, nint owner = default(nint));
        MessageBoxResult ShowWithButtonTexts(string text, string caption, MessageBoxButton buttons, string button2Text, string button3Text, nint owner = default(nint));
        MessageBoxResult Show(string text, string caption, MessageBoxButton buttons, nint owner = default(nint));
    }
}
