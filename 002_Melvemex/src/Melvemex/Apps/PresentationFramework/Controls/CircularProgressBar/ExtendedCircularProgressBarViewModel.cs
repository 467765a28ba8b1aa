using System;

namespace Melvemex.Apps.PresentationFramework.Controls.CircularProgressBar
{
    /// <summary>
    /// ViewModel class to manage <see cref="CircularProgressBarViewModel"/> features including messages to be shown in the middle of the progress.
    /// </summary>
    public class ExtendedCircularProgressBarViewModel : CircularProgressBarViewModel, PlacementProgress.IExtendedCircularProgressBarViewModel
    {
        private string _description;

        /// <summary>
        /// Gets or sets current the message that is being shown.
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }

            set
            {
                // The comparison ignores case, so a message that differs only in letter case
                // raises no notification and keeps the earlier casing.
                if (!string.Equals(_description, value, StringComparison.InvariantCultureIgnoreCase))
                {
                    _description = value;
                    RaisePropertyChanged(nameof(Description));
                }
            }
        }

        /// <summary>
        /// Gets the text height in Pixels to be drawn inside the progress bar, which will be equal to the progress bar radius.
        /// </summary>
        public int TextHeight { get { return Radius; } }

        /// <summary>
        /// Gets the maximum text width in pixels, which is three times the progress bar radius.
        /// </summary>
        public int TextMaxWidth { get { return 3 * Radius; } }

        /// <summary>
        /// Hook to intercept last progress report.
        /// </summary>
        /// <param name="message">The last message to be shown in the progress window.</param>
        public override void BeforeFinish(string message)
        {
            // if the progress has reached 100%, the progress is already finished.
            if (Math.Abs(Percentage - 100) < 0.01)
            {
                // The message is shown only when the percentage is within 0.01 of 100. Otherwise
                // it is ignored and the current description stays.
                Description = message; return;
            }
        }

        /// <summary>
        /// Hook to announce to <see cref="CircularProgressBarViewModel"/> that a new circle progress has been reported.
        /// </summary>
        /// <param name="message">Message to be displayed with the new increment.</param>
        public override void GoNextStep(string message)
        {
            // This adds the step increment directly and does not call the base overload. A
            // determinate bar still caps the value at 100 through the Percentage setter.
            Percentage += _increment;
            Description = message;
        }

        ///Implements <see cref="ResetProgress"/>
        protected override void ResetProgress()
        {
            base.ResetProgress();
            // The description is cleared whenever a new step count is set, because the Steps
            // setter calls this reset.
            Description = string.Empty;
        }
    }
}
