using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

namespace Melvemex.Apps.PresentationFramework.Controls.CircularProgressBar
{
    /// <summary>
    /// The circular progress ViewModel that should be bound into the <see cref="CircularProgressBarView"/>
    /// </summary>
    public class CircularProgressBarViewModel : INotifyPropertyChanged, ICircularProgressBarViewModel
    {
        /// <summary>
        /// Background worker that will run in case the <see cref="IsIndeterminate"/> property is set to true.
        /// </summary>
        private BackgroundWorker _indeterminateProgressWorker;

        /// <summary>
        /// Indicates whether the background worker successfully finished.
        /// </summary>
        private AutoResetEvent _indeterminateAutoResetEvent;

        /// <summary>
        /// Initial percentage value in case of indeterminate progress bar.
        /// </summary>
        private readonly int _ideterminateInitialStep;

        /// <summary>
        /// The size of the text displayed when showing the percentage.
        /// </summary>
        private int _fontSize;

        /// <summary>
        /// Gets or sets the height of the entire progress bar
        /// </summary>

        private double _height;

        /// <summary>
        /// Increment value this is calculated from the amount of steps the circle can do, and is used to
        /// report progress
        /// </summary>
        protected double _increment;

        /// <summary>
        /// A value indicating whether the circular progress will be indeterminate or not.
        /// </summary>
        private bool _isIndeterminate;

        /// <summary>
        /// Gets or sets the padding that the text inside the progress bar will have.
        /// </summary>
        private Thickness _padding;

        /// <summary>
        /// Gets or sets the progress percentage
        /// </summary>
        private double _percentage;

        /// <summary>
        /// Gets or sets the circle progress <see cref="ArcSegmentViewModel"/>
        /// </summary>
        private ArcSegmentViewModel _progressModelView;

        /// <summary>
        /// Gets or sets the radius of the progress in pixels. <para>
        /// Default value is 50</para>
        /// </summary>
        private int _radius;

        /// <summary>
        /// Gets or sets the amount of steps the circle progress bar will use, this will be 100 by default.<para>
        /// Setting this to a value that is less than, or equal to 0 will make the steps will 100.</para>
        /// </summary>
        private int _step;

        /// <summary>
        /// Gets or sets the stroke thickness
        /// </summary>
        private int _strokeThickness;

        /// <summary>
        /// Gets or sets the width of the entire progress bar
        /// </summary>
        private double _width;

        /// <summary>
        /// The UI Thread Dispatcher
        /// </summary>
        private Dispatcher dispatcher;

        /// <summary>
        /// Arc segment view model that renders the entire circle.
        /// </summary>
        private ArcSegmentViewModel fullCircleViewModel;

        /// <summary>
        /// The solid color brush that paints the the progress arc.
        /// </summary>
        private SolidColorBrush progressColor;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="CircularProgressBarViewModel"/> class.
        /// </summary>
        public CircularProgressBarViewModel()
        {
            // Added to each reported loop value before it becomes the percentage, so the looping
            // arc never shrinks to nothing: a report of 0 shows 15, and a report of 90 shows 105,
            // which the Percentage setter folds back to 5.
            _ideterminateInitialStep = 15;
            ProgressColor = new SolidColorBrush(Color.FromArgb(255, 55, 123, 181));
            Radius = 50;
            // Steps runs last because its setter resets progress and sets IsIndeterminate to
            // false, and both need the arc models that the Radius setter has just built.
            Steps = 100;
        }

        /// <summary>
        /// Gets or sets the Windows UI <see cref="Dispatcher"/>. If not set, will use the current thread dispatcher and therefore
        /// require to run on the appropriate thread. Must be set in WPF scenarios.
        /// </summary>
        public Dispatcher Dispatcher
        {
            get
            {
                return dispatcher;
            }

            set
            {
                dispatcher = value;
            }
        }

        /// <summary>
        /// The size of the text displayed when showing the percentage.
        /// </summary>
        public int FontSize
        {
            get
            {
                return _fontSize;
            }

            set
            {
                _fontSize = value;
                RaisePropertyChanged(nameof(FontSize));
            }
        }

        /// <summary>
        /// Arc segment view model that renders the entire circle.
        /// </summary>
        public ArcSegmentViewModel FullCircleViewModel
        {
            get
            {
                return fullCircleViewModel;
            }

            set
            {
                fullCircleViewModel = value;
                RaisePropertyChanged(nameof(FullCircleViewModel));
            }
        }

        /// <summary>
        /// Gets or sets the height of the entire progress bar
        /// </summary>

        public double Height
        {
            get
            {
                return _height;
            }

            set
            {
                _height = value;
                RaisePropertyChanged(nameof(Height));
            }
        }

        /// <summary>
        /// A value indicating whether the circular progress will be indeterminate or not.
        /// </summary>
        public bool IsIndeterminate
        {
            get
            {
                return _isIndeterminate;
            }

            set
            {
                if (_isIndeterminate != value)
                {
                    _isIndeterminate = value;

                    if (!_isIndeterminate)
                    {
                        _indeterminateProgressWorker.CancelAsync();
                        // Blocks the calling thread until the worker loop signals that it has
                        // ended. If this is the thread the worker reports progress to, a pending
                        // report can only run once this wait returns.
                        _indeterminateAutoResetEvent.WaitOne();

                        // treats cleanup
                        CleanupUndeterminedState();
                    }

                    // Resets the state of the progress bar to avoid confusing UI.
                    Percentage = 0;

                    RaisePropertyChanged(nameof(IsIndeterminate));
                    // The arc models are rebuilt after the mode change, so any start point the
                    // looping arc had moved is dropped.
                    CreateArcModels();

                    if (_isIndeterminate)
                    {
                        StartProgressIndeterminate();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the padding that the text inside the progress bar will have.
        /// </summary>
        public Thickness Padding
        {
            get
            {
                return _padding;
            }

            set
            {
                _padding = value;
                RaisePropertyChanged(nameof(Padding));
            }
        }

        /// <summary>
        /// Gets or sets the progress percentage
        /// </summary>
        public double Percentage
        {
            get
            {
                return _percentage;
            }

            set
            {
                double actualPercentage = value;

                // validates whether indeterminate progresses can handle the value; if so, normalizes it back.
                if (value > 100)
                {
                    // Only an indeterminate bar wraps values over 100, for example 112 becomes 12.
                    // A determinate bar is capped at 100, so extra steps leave it full.
                    actualPercentage = IsIndeterminate ? value - 100 : 100;
                }

                // Changes of 0.01 or less are ignored, so repeated equal reports raise no
                // notifications.
                if (Math.Abs(_percentage - actualPercentage) > 0.01)
                {
                    _percentage = actualPercentage;
                    ProgressModelView.Angle = CircularProgressGeometry.PercentageToDegrees(_percentage);
                    if (!IsIndeterminate)
                    {
                        // An indeterminate arc keeps its large-arc flag at false. Its angle stays
                        // between 0 and 100 percent plus the initial step, so it stays a short
                        // arc.
                        ProgressModelView.ArcSegmentIsLargeArc = ProgressModelView.Angle > 180;
                    }
                    RaisePropertyChanged(nameof(Percentage));
                    RaisePropertyChanged(nameof(PercentageDescription));
                }
            }
        }

        /// <summary>
        /// Gets a percentage in string format (xx.xx)%
        /// </summary>
        public string PercentageDescription
        {
            get
            {
                NumberFormatInfo info = new NumberFormatInfo() { PercentPositivePattern = 1 };

                if (!IsIndeterminate)
                {
                    // A value within 0.01 of zero shows an empty string instead of "0.00%". With
                    // PercentPositivePattern 1 the sign follows the number, so 42.5 shows as
                    // "42.50%".
                    return !(Math.Abs(Percentage) < 0.01) ? (Percentage / 100.0).ToString("0.00%", info) : string.Empty;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// The solid color brush that paints the the progress arc.
        /// </summary>
        public SolidColorBrush ProgressColor
        {
            get
            {
                return progressColor;
            }

            set
            {
                progressColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the circle progress <see cref="ArcSegmentViewModel"/>
        /// </summary>
        public ArcSegmentViewModel ProgressModelView
        {
            get
            {
                return _progressModelView;
            }

            set
            {
                _progressModelView = value;
                RaisePropertyChanged(nameof(ProgressModelView));
            }
        }

        /// <summary>
        /// Gets or sets the radius of the progress in pixels. <para>
        /// Default value is 50</para>
        /// </summary>
        public int Radius
        {
            get
            {
                return _radius;
            }

            set
            {
                _radius = value;
                Width = 2 * Radius;
                Height = 2 * Radius;

                // The font size, padding and width all scale with the radius. With the default
                // radius of 50, the control is 100 by 100 with a font size of 50 and a padding of
                // 25.
                FontSize = Radius;
                Padding = new Thickness(_radius / 2d);

                CreateArcModels();
            }
        }

        /// <summary>
        /// Gets or sets the amount of steps the circle progress bar will use, this will be 100 by default.<para>
        /// Setting this to a value that is less than, or equal to 0 will make the steps will 100.</para>
        /// </summary>
        public int Steps
        {
            get
            {
                return _step;
            }

            set
            {
                if (value <= 0)
                {
                    value = 100;
                }

                // The reset runs before the new step count is stored. A subclass reset therefore
                // still sees the old step count.
                ResetProgress();

                _step = value;
                // Any looping worker stops whenever the step count is set, because setting
                // IsIndeterminate to false cancels it and waits for it to end.
                IsIndeterminate = false;
                // Every step adds 100 divided by the step count to the percentage. For example,
                // 100 steps add 1 each and 8 steps add 12.5 each.
                _increment = 100d / _step;
            }
        }

        /// <summary>
        /// Gets or sets the stroke thickness
        /// </summary>
        public int StrokeThickness
        {
            get
            {
                return _strokeThickness;
            }

            set
            {
                if (value != _strokeThickness)
                {
                    _strokeThickness = value;
                    FullCircleViewModel.StrokeThickness = value;
                    ProgressModelView.StrokeThickness = value;
                    RaisePropertyChanged(nameof(StrokeThickness));
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of the entire progress bar
        /// </summary>
        public double Width
        {
            get
            {
                return _width;
            }

            set
            {
                _width = value;
                RaisePropertyChanged(nameof(Width));
            }
        }

        /// <summary>
        /// Hook to intercept last progress report.
        /// </summary>
        /// <param name="message">The last message to be shown in the progress window.</param>
        public virtual void BeforeFinish(string message)
        {
        }

        /// <summary>
        /// Hook to announce to <see cref="CircularProgressBarViewModel"/> that a new circle progress has been reported.
        /// </summary>
        /// <param name="message">Message to be displayed with the new increment.</param>
        public virtual void GoNextStep(string message)
        {
        }

        /// <summary>
        /// Announces to <see cref="CircularProgressBarViewModel"/> that a new circle progress has been reported.
        /// </summary>
        public void GoNextStep()
        {
            Percentage += _increment;
        }

        /// <summary>
        /// Notifies listeners that the value of a given property has been changed.
        /// </summary>
        /// <param name="propertyName">Property name that has been changed.</param>
        public void RaisePropertyChanged(string propertyName)
        {
            if (Dispatcher == null)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
            else
            {
                // Notifications are marshalled synchronously to the dispatcher at background
                // priority, so the setter does not return until the listeners have run. Without a
                // dispatcher, listeners run on the caller's thread.
                Dispatcher.Invoke(DispatcherPriority.Background, new Action(() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName))));
            }
        }

        /// <summary>
        /// Implements the <see cref="ResetProgress"/> method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void ResetProgress()
        {
            _increment = 0;
            Percentage = 0;
        }

        /// <summary>
        /// Calculates the new start point based on the given percentage and radius.
        /// </summary>
        /// <param name="percentage">Percentage to calculate the new start point from.</param>
        /// <returns>New start point of the progress bar.</returns>
        private System.Windows.Point CalculateNewStartPoint(double percentage)
        {
            return CircularProgressGeometry.GetPointOnCircle(CircularProgressGeometry.PercentageToDegrees(percentage), Radius);
        }

        /// <summary>
        /// Creates the initial arc models required to draw a progress.
        /// </summary>
        private void CreateArcModels()
        {
            // The stroke is a tenth of the radius and uses integer division, so a radius of 50
            // gives 5 and any radius under 10 gives 0. Replacing these models drops any
            // StrokeThickness set earlier.
            FullCircleViewModel = new ArcSegmentViewModel() { StrokeThickness = Radius / 10, Angle = 360, ArcSegmentIsLargeArc = true, Radius = Radius };

            ProgressModelView = new ArcSegmentViewModel()
            {
                SegmentColor = ProgressColor,
                StrokeThickness = Radius / 10,
                Angle = 0,
                Radius = Radius
            };
        }

        /// <summary>
        /// Initializes a background worker that will start the indeterminate progress bar loop.
        /// </summary>
        private void StartProgressIndeterminate()
        {
            // The event starts unsignalled, so a later WaitOne blocks until the worker loop ends.
            _indeterminateAutoResetEvent = new AutoResetEvent(false);
            _indeterminateProgressWorker = new BackgroundWorker()
            {
                WorkerReportsProgress = true,
                WorkerSupportsCancellation = true
            };
            _indeterminateProgressWorker.DoWork += worker_DoWork;
            _indeterminateProgressWorker.ProgressChanged += worker_ProgressChanged;
            _indeterminateProgressWorker.RunWorkerAsync();
        }

        #region Indeterminate State methods

        /// <summary>
        /// Do all the work necessary to move the progress bar.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Method DoWork arguments.</param>
        private void worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            // The loop ends only on cancellation. It resets i to 0 at 99, and the loop's i++ then
            // makes the next report 1, so 0 is reported only once.
            for (int i = 0; i < 100 && !worker.CancellationPending; i++)
            {
                worker.ReportProgress(i);

                if (!worker.CancellationPending)
                {
                    // Reports every 25 ms, so a full turn of 99 reports takes about 2.5 seconds.
                    Thread.Sleep(25);

                    // when reach 100, restart the progress
                    if (i + 1 == 100)
                    {
                        i = 0;
                    }
                }
            }

            // This signals the thread that is waiting in the IsIndeterminate setter. It must stay
            // the last step so that cleanup never disposes an event that is still in use.
            _indeterminateAutoResetEvent.Set();
        }

        /// <summary>
        /// Deals with the progress change of the loop.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Percentage that is currently being reported.</param>
        private void worker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // The start point moves ahead with the reported value while the percentage leads it by
            // the initial step, so a fixed-length arc appears to rotate.
            ProgressModelView.StartPoint = CalculateNewStartPoint(e.ProgressPercentage);

            Percentage = e.ProgressPercentage + _ideterminateInitialStep;
        }

        /// <summary>
        /// Deals with the treating of the background worker clean-up.
        /// </summary>
        private void CleanupUndeterminedState()
        {
            _indeterminateAutoResetEvent.Dispose();
            _indeterminateAutoResetEvent = null;

            _indeterminateProgressWorker.DoWork -= worker_DoWork;
            // Handlers are detached before the worker is disposed and set to null, so a late
            // progress report cannot reach this view model.
            _indeterminateProgressWorker.ProgressChanged -= worker_ProgressChanged;
            _indeterminateProgressWorker.Dispose();
            _indeterminateProgressWorker = null;
        }

        #endregion Indeterminate State methods
    }
}
