/*
 * Drives a dialog where the user picks which bendable tag kinds to create, either bend size or
 * pipe size or both. The view model asks the tag manager to create each checked kind. It then
 * reports every outcome together in one message box and closes the dialog with a result. The
 * constructor gets four services from the default service locator before it loads the translated
 * texts and builds the commands. The create command can run only while at least one of the two
 * check boxes is checked.
 */
using System;

using PlPlacer.Dialogs;
using PlPlacer.Resources;
using PlPlacer.Runtime;
using PlPlacer.Services;
using PlPlacer.Settings;
using PlPlacer.Tags;
using PlPlacer.Translation;
using Melvemex.Apps.PresentationFramework.MVVM;
using Commands;

namespace Melvemex.UIPlPlacer.Client.UL.ViewModels
{
    public class TagsViewModel : BaseViewModel
    {
        #region Private Fields
        private readonly ITranslationManager
	_translationManager;
        private readonly ITagManager
            _tagManager;
        private readonly IMessageBoxDialogService
            _messageBoxDialogService;

        private readonly ISettingsManager _settingsManager;
        #endregion Private Fields

        #region Public Constructors
        public TagsViewModel()
        {
            ModuleGuard.Initialize();
            this._messageBoxDialogService = ServiceLocator.GetDefault().GetService<IMessageBoxDialogService>(StringTable.Get(1718));
            this._settingsManager = ServiceLocator.GetDefault().GetService<ISettingsManager>(StringTable.Get(1718));
            this._tagManager = ServiceLocator.GetDefault().GetService<ITagManager>(StringTable.Get(1718));
            this._translationManager = ServiceLocator.GetDefault().GetService<ITranslationManager>(StringTable.Get(1718));
            // LoadStrings reads both the settings and translation managers, so it has to run after
            // the service fields above are assigned.
            this.LoadStrings();
            this.InitCommands();
        }
        #endregion Public Constructors

        #region Public Properties
        public string BendableBendSizeCheckBoxText { get; private set; }
        /// <summary>
        /// CanCreate reads these two flags whenever the create command's can-execute state is
        /// queried.
        /// </summary>
        public bool IsBendableBendSizeChecked { get; set; }
        public string BendablePipeSizeCheckBoxText { get; private set; }
        public bool IsBendablePipeSizeChecked { get; set; }

        public string CancelButtonText { get; private set; }
        public RelayCommand CancelCommand { get; private set; }

        public string CreateButtonText { get; private set; }
        public RelayCommand CreateCommand { get; private set; }

        public string SelectTagsLabelText { get; private set; }
        #endregion Public Properties

        #region Private Methods
        private void Cancel()
        {
            // Cancel creates nothing and closes with a false result.
            this.DialogResult = false;
        }

        private bool CanCreate()
        {
            // The create button is enabled only when at least one tag kind is checked, for example
            // bend size unchecked and pipe size checked gives true.
            return this.IsBendableBendSizeChecked || this.IsBendablePipeSizeChecked;
        }

        private void Create()
        {
            // These are three-state results: null means the kind was not requested and is left out
            // of the report, false means the manager reported failure, and true means success.
            bool? bendableBendSizeTagCreated = null;
            bool? bendablePipeSizeTagCreated = null;

            if (this.IsBendableBendSizeChecked)
            {
                bendableBendSizeTagCreated = this._tagManager.CreateBendableBendSizeTags();
            }
            if (this.IsBendablePipeSizeChecked)
            {
                bendablePipeSizeTagCreated = this._tagManager.CreateBendablePipeSizeTags();
            }

            string message = string.Empty;
            string caption = string.Empty;
            // Failures are appended before successes. A failure always sets the failure caption,
            // and a success caption is used only if no failure set one first. For example, bend
            // success plus pipe failure gives the pipe failure text, a blank line, then the bend
            // success text, under the failure caption.
            if (bendableBendSizeTagCreated == false)
            {
                message += this._translationManager.Translate(1347420266,
                    this._settingsManager.Language);
                caption = this._translationManager.Translate(1347420265,
                    this._settingsManager.Language);
            }
            if (bendablePipeSizeTagCreated == false)
            {
                // A blank line separates each part after the first.
                if (!string.IsNullOrEmpty(message))
                    message += Environment.NewLine + Environment.NewLine;
                message += this._translationManager.Translate(1347420267,
                    this._settingsManager.Language);
                caption = this._translationManager.Translate(1347420265,
                    this._settingsManager.Language);
            }
            if (bendableBendSizeTagCreated == true)
            {
                if (!string.IsNullOrEmpty(message))
                    message += Environment.NewLine + Environment.NewLine;
                message += this._translationManager.Translate(1347420269,
                    this._settingsManager.Language);
                if (string.IsNullOrWhiteSpace(caption))
                    caption = this._translationManager.Translate(1347420268,
                        this._settingsManager.Language);
            }
            if (bendablePipeSizeTagCreated == true)
            {
                if (!string.IsNullOrEmpty(message))
                    message += Environment.NewLine + Environment.NewLine;
                message += this._translationManager.Translate(1347420270,
                    this._settingsManager.Language);
                if (string.IsNullOrWhiteSpace(caption))
                    caption = this._translationManager.Translate(1347420268,
                        this._settingsManager.Language);
            }

            // The box appears only if some text was collected. The dialog result is true either
            // way, even when a creation failed.
            if (!string.IsNullOrWhiteSpace(message))
                this._messageBoxDialogService.Show(
                    message, caption, System.Windows.MessageBoxButton.OK);

            this.DialogResult = true;
        }

        private void InitCommands()
        {
            // Cancel gets no can-execute delegate, while Create is gated by CanCreate.
            this.CancelCommand = new RelayCommand(this.Cancel, null);
            this.CreateCommand = new RelayCommand(
                this.Create, this.CanCreate);
        }

        private void LoadStrings()
        {
            // The language is read once and used for every lookup below.
            string language = this._settingsManager.Language;

            this.BendableBendSizeCheckBoxText = this._translationManager.Translate(
                1347420239, language);
            this.BendablePipeSizeCheckBoxText = this._translationManager.Translate(
                1347420240, language);
            this.CancelButtonText = this._translationManager.Translate(
                1347420175, language);
            this.CreateButtonText = this._translationManager.Translate(
                1347420229, language);
            this.SelectTagsLabelText = this._translationManager.Translate(
                1347420238, language);
            // WindowTitle is inherited from the base view model.
            this.WindowTitle = this._translationManager.Translate(
                1347420237, language);
        }
        #endregion Private Methods
    }
}
