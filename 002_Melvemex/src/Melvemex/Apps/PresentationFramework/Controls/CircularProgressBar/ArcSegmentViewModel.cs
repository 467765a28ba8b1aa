using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Runtime.CompilerServices;
using AccessSection;

namespace Melvemex.Apps.PresentationFramework.Controls.CircularProgressBar
{
    /// <summary>
    /// Computes the bindable geometry of one arc in a circular progress bar. Setting Radius, Angle
    /// or StrokeThickness runs RenderArc, which derives Width, Height, Margin, EndPoint and
    /// ArcSegmentSize from them; StartPoint stays at (Radius, 0). Those derived properties raise
    /// PropertyChanged through RaisePropertyChanged, most only when their value actually changes,
    /// so a view can bind an arc segment to them. The constructor sets Radius to 50, which fixes
    /// the start point and renders once before any other input is set.
    /// </summary>
    public class ArcSegmentViewModel : INotifyPropertyChanged
    {

        #region Private variables

        /// <summary>
        /// Read by RenderArc to locate the end point; Angle raises no change event of its own.
        /// </summary>
        private double _angle;
        /// <summary>
        /// This class never assigns it; callers choose whether the arc spans more than half the
        /// circle.
        /// </summary>
        private bool _arcSegmentIsLargeArc;
        private Size _arcSegmentSize;
        private Point _endPoint;
        private int _height;
        private Thickness _margin;
        /// <summary>
        /// Starts at 0 until the constructor sets 50; each change moves StartPoint and re-renders.
        /// </summary>
        private int _radius;
        private int _strokeThickness;
        private Point _startPoint;
        private Brush _segmentColor; 
        private int _width;

        #endregion


        #region Public properties
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArcSegmentViewModel()
        {
            // The change from 0 to 50 passes the equality check, so StartPoint becomes (50, 0) and
            // RenderArc runs with Angle 0 and StrokeThickness 0.
            Radius = 50;
            // Set after that first render; colour changes never re-render.
            SegmentColor = new SolidColorBrush(Color.FromArgb(255, 225, 225, 225));
        }// ArcSegmentViewModel


        /// <summary>
        /// Angle Property
        /// </summary>
        public double Angle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _angle; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _angle = value;
                // Bindings see the new angle only through EndPoint and the other values RenderArc
                // sets.
                RenderArc();
            }
        }// Angle

        /// <summary>
        /// ArcSegmentIsLargeArc Property
        /// </summary>
        public bool ArcSegmentIsLargeArc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _arcSegmentIsLargeArc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _arcSegmentIsLargeArc = value;
                this.RaisePropertyChanged("ArcSegmentIsLargeArc");
            }
        }// ArcSegmentIsLargeArc

        /// <summary>
        /// ArcSegmentSize
        /// </summary>
        public Size ArcSegmentSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _arcSegmentSize; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _arcSegmentSize = value;
                this.RaisePropertyChanged("ArcSegmentSize");
            }
        }// ArcSegmentSize

        /// <summary>
        /// EndPoint Property
        /// </summary>
        public Point EndPoint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _endPoint; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Equality check keeps repeated renders that produce the same point from raising
                // events.
                if (_endPoint != value)
                {
                    _endPoint = value;
                    this.RaisePropertyChanged("EndPoint");
                }
            }
        }// EndPoint

        /// <summary>
        /// Height Property
        /// </summary>
        public int Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _height; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_height != value)
                {
                    _height = value;
                    this.RaisePropertyChanged("Height");
                }
            }
        }// Height

        /// <summary>
        /// Margin Property
        /// </summary>
        public Thickness Margin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _margin; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_margin != value)
                {
                    _margin = value;
                    this.RaisePropertyChanged("Margin");
                }
            }
        }// Margin

        /// <summary>
        /// Radius Property
        /// </summary>
        public int Radius
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _radius; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // An unchanged radius skips both the start point update and the render.
                if (_radius != value)
                {
                    _radius = value;
                    // Must be set before RenderArc, which compares this start point with the
                    // computed end point.
                    this.StartPoint = new Point(this.Radius, 0);
                    this.RenderArc();
                }
            }
        }// Radius

        /// <summary>
        /// SegmentColor Property
        /// </summary>
        public Brush SegmentColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _segmentColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

                // No equality check: every assignment notifies.
                _segmentColor = value;
                this.RaisePropertyChanged("SegmentColor");

            }
        }// SegmentColor

        /// <summary>
        /// StartPoint Property
        /// </summary>
        public Point StartPoint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _startPoint; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_startPoint != value)
                {
                    _startPoint = value;
                    this.RaisePropertyChanged("StartPoint");
                }
            }
        }// StartPoint

        /// <summary>
        /// StrokeThickness Property
        /// </summary>
        public int StrokeThickness
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _strokeThickness; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_strokeThickness != value)
                {
                    _strokeThickness = value;
                    this.RaisePropertyChanged("StrokeThickness");
                    // Re-renders after notifying so Width, Height and Margin include the new
                    // thickness.
                    this.RenderArc();
                }
            }
        }// StrokeThickness

        /// <summary>
        /// Width Property
        /// </summary>
        public int Width
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _width; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_width != value)
                {
                    _width = value;
                    this.RaisePropertyChanged("Width");
                }
            }
        }// Width

        #endregion


        /// <summary>
        /// Implementing INotifyPropertyChanged interface
        /// </summary>
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// RaisePropertyChanged
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RaisePropertyChanged(string propertyName)
        {
            // Setters pass names as string literals; a name that differs from the property's
            // updates no binding.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }// RaisePropertyChanged

        #region Private functions
        /// <summary>
        /// RenderArc
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RenderArc()
        {
            // set width and height of arc
            this.Width = (Radius * 2) + StrokeThickness;
            // Example: Radius 50 and StrokeThickness 4 give Width and Height 104.
            this.Height = (Radius * 2) + StrokeThickness;

            // Offsets left and top only; thickness 4 gives (4, 4, 0, 0).
            this.Margin = new Thickness(this.StrokeThickness, this.StrokeThickness, 0, 0);

            // Both arc radii equal Radius, so the segment is circular.
            var arcSize = new Size(this.Radius, this.Radius);
            // get the coordinate of point on the circular line where the 'circle' should end
            var desiredEndPoint = CircularProgressGeometry.GetPointOnCircle(this.Angle, this.Radius);
            // Tolerance for comparing StartPoint with the end point rounded to whole units.
            var epsilon = 0.01;
            // this if-then statement to prevent a no line rendering that occurs when the progress is at 100% (complete)
            if (Math.Abs(this.StartPoint.X - Math.Round(desiredEndPoint.X)) < epsilon && Math.Abs(this.StartPoint.Y - Math.Round(desiredEndPoint.Y)) < epsilon)
            {
                // Example: an end of (50.003, 0.002) at Radius 50 rounds to (50, 0), equal to
                // StartPoint, so the end X becomes 49.993 and the endpoints stay distinct.
                desiredEndPoint.X = desiredEndPoint.X - 0.01;
            }

            // draw and update the end point of the 'circle'
            EndPoint = desiredEndPoint;
            // Assigned after EndPoint, so listeners on ArcSegmentSize find the new end point
            // already in place.
            ArcSegmentSize = arcSize;
        }// RenderArc
        #endregion
    }
}
