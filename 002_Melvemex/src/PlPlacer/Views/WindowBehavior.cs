using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace PlPlacer.Views
{
    /// <summary>
    /// Attached properties a view-model binds to drive its dialog window; each change handler acts
    /// only when the target is a Window and ignores other elements.
    /// </summary>
    public class WindowBehavior
    {
        // This DependencyProperty lets you set the bool? DialogResult property
        public static readonly DependencyProperty DialogResultProperty = DependencyProperty.RegisterAttached(
"DialogResult", typeof(bool?), typeof(WindowBehavior), new PropertyMetadata(OnDialogResultChanged));

        // Get the current value of the DialogResult property
        public static bool? GetDialogResult(Window window) => window.GetValue(DialogResultProperty) as bool?;

        // Set the specified value to theDialogResult property
        public static void SetDialogResult(Window window, bool? value) => window.SetValue(DialogResultProperty, value);

        // This is the "getter" method for the CloseSignal attached property
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetCloseSignal(DependencyObject element)
        {
            // Explicit null check so callers get ArgumentNullException naming the parameter rather
            // than a NullReferenceException from GetValue.
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            // The cast is sound because the property is registered as bool with a default of
            // false.
            return (bool)element.GetValue(CloseSignalProperty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetActivateSignal(DependencyObject element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            return (bool)element.GetValue(ActivateSignalProperty);
        }

        // This is the "setter" method for the CloseSignal attached property
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetCloseSignal(DependencyObject element, bool value)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            element.SetValue(CloseSignalProperty, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetActivateSignal(DependencyObject element, bool value)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            element.SetValue(ActivateSignalProperty, value);
        }

        // This DependencyProperty was defined in order to make it possible to set
        // whether the Window is closed (closeSignal set to true) from the view-model
        public static readonly DependencyProperty CloseSignalProperty = DependencyProperty.RegisterAttached("CloseSignal", typeof(bool), typeof(WindowBehavior), new PropertyMetadata(false, OnCloseSignalChanged));

        // This DependencyProperty was defined in order to make it possible to set
        // whether the Window is activated (activateSignal set to true) from the view-model
        public static readonly DependencyProperty ActivateSignalProperty = DependencyProperty.RegisterAttached(
"ActivateSignal", typeof(bool), typeof(WindowBehavior), new PropertyMetadata(false, OnActivateSignalChanged));

        /// <summary>
        /// Setting Window.DialogResult closes a window shown with ShowDialog, so binding this to a
        /// value both records the result and ends the dialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnDialogResultChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Window window = (d as Window);

            if (window != null)
            {
                window.DialogResult = (e.NewValue as bool?);
            }
        }

        /// <summary>
        /// Acts only on a change to true; setting false is ignored, and since the handler fires
        /// only on a value change, the signal must be reset to false before a second true can close
        /// again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnCloseSignalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The cast yields null for non-Window targets, which the null-conditional calls below
            // then skip.
            Window window = (d as Window);
            //if true, close Window
            if ((bool)e.NewValue)
            {
                window?.Close();
            }
        }

        /// <summary>
        /// Same rule as the close signal: only a change to true activates, so a repeat activation
        /// needs the value to go back to false first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnActivateSignalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Window window = (d as Window);
            //if true, activate Window
            if ((bool)e.NewValue)
            {
                window?.Activate();
            }
        }
    }
}
