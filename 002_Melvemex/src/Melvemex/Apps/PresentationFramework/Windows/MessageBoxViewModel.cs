/*
 * Backs a message dialog. Constructors choose the visible buttons from a MessageBoxButton value
 * and load localized captions. Each button command is wired to a handler that records Result and
 * sets DialogResult: true for OK and Yes, false for No and Cancel. A hyperlink constructor chains
 * to the button constructor, then splits the message around a separator resource into text before
 * and after a link. The link's command passes the stored URI to Process.Start. The two-argument
 * constructor leaves buttons, captions and commands unset.
 */
using System;
using System.Windows;
using BrarivoPlPlacer.Localization;
using BrarivoPlPlacer.Resources;
using Melvemex.Apps.PresentationFramework.Commands;
using Melvemex.Apps.PresentationFramework.MVVM;

namespace Melvemex.Apps.PresentationFramework.Windows
{
    /// <summary>
    /// Adds a hyperlink to MessageBox.
    /// </summary>
    public sealed partial class MessageBoxViewModel : BaseViewModel
    {
        private readonly string _navigateUri;
        private string _cancelButtonText;
        private bool _hasCancelButton;
        private readonly bool _hasHyperlink;
        private bool _hasNoButton;
        private bool _hasOkButton;
        private bool _hasYesButton;
        private readonly string _hyperlinkText;
        private readonly string _messageText;
        private readonly string _messageTextAfterLink;
        private string _noButtonText;
        private string _okButtonText;
        private MessageBoxResult _result;
        private SizeToContent _sizeToContent;
        private string _yesButtonText;

        /// <summary>
        /// Throws when the message is null, empty or whitespace. A null caption becomes an empty
        /// title instead of an error.
        /// </summary>
        public MessageBoxViewModel(string messageBoxText, string caption, MessageBoxButton button)
        {
            if (string.IsNullOrWhiteSpace(messageBoxText))
            {
                throw new ArgumentNullException(StringResources.Get(206440));
            }

            WindowTitle = caption ?? string.Empty;
            _messageText = messageBoxText;
            LoadStrings();

            // Any MessageBoxButton value without a case leaves all four flags false, so no button
            // is shown. For example, YesNoCancel sets three flags and leaves OK off.
            switch (button)
            {
                case MessageBoxButton.OK:
                    HasOkButton = true;
                    break;
                case MessageBoxButton.OKCancel:
                    HasOkButton = true;
                    HasCancelButton = true;
                    break;
                case MessageBoxButton.YesNo:
                    HasYesButton = true;
                    HasNoButton = true;
                    break;
                case MessageBoxButton.YesNoCancel:
                    HasYesButton = true;
                    HasNoButton = true;
                    HasCancelButton = true;
                    break;
            }

            // All four commands are created whatever the visible buttons are, so the bindings are
            // never null here.
            YesCommand = new Command(Yes, null);
            NoCommand = new Command(No, null);
            OkCommand = new Command(Ok, null);
            CancelCommand = new Command(Cancel, null);

            SizetoContent = SizeToContent.Height;
        }

        /// <summary>
        /// The caption is required here, unlike in the button constructor. Because LoadStrings is
        /// never called and no commands are built, button texts and commands stay null and every
        /// Has*Button flag stays false.
        /// </summary>
        public MessageBoxViewModel(string messageBoxText, string caption)
        {
            if (string.IsNullOrWhiteSpace(messageBoxText))
            {
                throw new ArgumentNullException(StringResources.Get(206440));
            }

            if (string.IsNullOrWhiteSpace(caption))
            {
                throw new ArgumentNullException(StringResources.Get(206528));
            }

            WindowTitle = caption;
            _messageText = messageBoxText;

            SizetoContent = SizeToContent.WidthAndHeight;
        }

        /// <summary>
        /// The chained constructor runs first and stores the whole message. This body then
        /// reassigns the readonly fields, which is allowed inside a constructor.
        /// </summary>
        public MessageBoxViewModel(string messageBoxText, string caption, MessageBoxButton button, string navigateUri, string hyperlinkText)
        : this(messageBoxText, caption, button)
        {
            _navigateUri = navigateUri;

            // With StringSplitOptions.None, "Read [separator] now" gives "Read " and " now". When
            // the separator is absent, the whole text stays in MessageText and
            // MessageTextAfterLink is empty. Only the first two sections are kept.
            var sections = messageBoxText.Split(new[] { StringResources.Get(16328) }, StringSplitOptions.None);
            _messageText = sections[0];
            _messageTextAfterLink = sections.Length > 1 ? sections[1] : string.Empty;

            _hyperlinkText = hyperlinkText;
            _hasHyperlink = true;
            // RequestNavigateCommand is assigned only in this constructor, so it is null after the
            // other two.
            czs = new Command(RequestNavigate, null);
            SizetoContent = SizeToContent.Height;
        }

        public string CancelButtonText
        {
            get { return _cancelButtonText; }
            private set { _cancelButtonText = value; }
        }

        public Command CancelCommand
        {
            get { return czf; }
            private set { czf = value; }
        }

        public bool HasCancelButton
        {
            get { return _hasCancelButton; }
            private set { _hasCancelButton = value; }
        }

        /// <summary>
        /// True only after the hyperlink constructor has run, because the field is readonly and set
        /// nowhere else.
        /// </summary>
        public bool HasHyperlink
        {
            get { return _hasHyperlink; }
        }

        public bool HasNoButton
        {
            get { return _hasNoButton; }
            private set { _hasNoButton = value; }
        }

        public bool HasOkButton
        {
            get { return _hasOkButton; }
            private set { _hasOkButton = value; }
        }

        public bool HasYesButton
        {
            get { return _hasYesButton; }
            private set { _hasYesButton = value; }
        }

        public string HyperlinkText
        {
            get { return _hyperlinkText; }
        }

        public string MessageText
        {
            get { return _messageText; }
        }

        public string MessageTextAfterLink
        {
            get { return _messageTextAfterLink; }
        }

        public string NoButtonText
        {
            get { return _noButtonText; }
            private set { _noButtonText = value; }
        }

        public Command NoCommand
        {
            get { return czp; }
            private set { czp = value; }
        }

        public string OkButtonText
        {
            get { return _okButtonText; }
            private set { _okButtonText = value; }
        }

        public Command OkCommand
        {
            get { return czr; }
            private set { czr = value; }
        }

        public Command RequestNavigateCommand
        {
            get { return czs; }
        }

        /// <summary>
        /// Keeps the default MessageBoxResult.None until one of the four handlers runs.
        /// </summary>
        public MessageBoxResult Result
        {
            get { return _result; }
            private set { _result = value; }
        }

        /// <summary>
        /// The only property with a public setter. Each constructor gives it an initial value, and
        /// callers may override it afterwards.
        /// </summary>
        public SizeToContent SizetoContent
        {
            get { return _sizeToContent; }
            set { _sizeToContent = value; }
        }

        public string YesButtonText
        {
            get { return _yesButtonText; }
            private set { _yesButtonText = value; }
        }

        public Command YesCommand
        {
            get { return czw; }
            private set { czw = value; }
        }

        /// <summary>
        /// Cancel and No both set DialogResult to false, so callers must read Result to tell them
        /// apart.
        /// </summary>
        private void Cancel()
        {
            Result = MessageBoxResult.Cancel;
            DialogResult = false;
        }

        /// <summary>
        /// Reached only through the button constructor, directly or by chaining. The captions come
        /// from fixed numeric language-resource keys.
        /// </summary>
        private void LoadStrings()
        {
            YesButtonText = LanguageResources.GetText(1346764801);
            NoButtonText = LanguageResources.GetText(1346764802);
            OkButtonText = LanguageResources.GetText(1346764803);
            CancelButtonText = LanguageResources.GetText(1346764804);
        }

        private void No()
        {
            Result = MessageBoxResult.No;
            DialogResult = false;
        }

        private void Ok()
        {
            Result = MessageBoxResult.OK;
            DialogResult = true;
        }

        /// <summary>
        /// Passes the stored URI unchanged to Process.Start and does not keep the returned process.
        /// </summary>
        private void RequestNavigate()
        {
            System.Diagnostics.Process.Start(_navigateUri);
        }

        /// <summary>
        /// Yes and Ok both set DialogResult to true, so Result is the only way to tell which button
        /// closed the dialog.
        /// </summary>
        private void Yes()
        {
            Result = MessageBoxResult.Yes;
            DialogResult = true;
        }
    }
}
