using System.ComponentModel;

namespace Melvemex.Apps.PresentationFramework.MVVM
{
    /// <summary>
    /// Base of the dialog view models: change notification, the window title and the dialog
    /// result the view closes with.
    /// </summary>
    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        private bool? _dialogResult;
        private string _windowTitle;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Setting a value (true or false) tells the bound window to close with it.</summary>
        public bool? DialogResult
        {
            get => _dialogResult;
            set
            {
                _dialogResult = value;
                RaisePropertyChanged(nameof(DialogResult));
            }
        }

        /// <summary>Set when the view model failed, so its owner can tell a failure from a plain close.</summary>
        public bool ErrorOccurred { get; set; }

        public virtual string WindowTitle
        {
            get => _windowTitle;
            set
            {
                _windowTitle = value;
                RaisePropertyChanged(nameof(WindowTitle));
            }
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
