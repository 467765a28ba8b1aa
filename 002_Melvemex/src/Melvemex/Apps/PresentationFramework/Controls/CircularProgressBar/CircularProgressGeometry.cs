using System;
using System.Windows;

namespace Melvemex.Apps.PresentationFramework.Controls.CircularProgressBar
{
    internal static class CircularProgressGeometry
    {
        /// <summary>
        /// Gets the point on the circle for the given angle, relative to the top-left corner of the circle's bounds.
        /// </summary>
        /// <param name="angleInDegrees">Angle in degrees, measured clockwise from the top.</param>
        /// <param name="radius">Radius of the circle.</param>
        /// <returns>The point on the circle.</returns>
        internal static Point GetPointOnCircle(double angleInDegrees, int radius)
        {
            var point = PolarToCartesian(angleInDegrees, radius);
            // The origin moves from the circle's centre to the top-left corner of its bounding
            // box. With a radius of 50 and an angle of 0, the point is (50, 0).
            point.X += radius;
            point.Y += radius;
            return point;
        }

        /// <summary>
        /// Converts a percentage to degrees.
        /// </summary>
        /// <param name="percentage">Percentage value to be converted.</param>
        /// <returns>Corresponding angle in degrees.</returns>
        internal static double PercentageToDegrees(double percentage)
        {
            // For example, 25 percent gives 90 degrees and 115 percent gives 414 degrees, so
            // values over 100 are not wrapped here.
            return (percentage * 360) / 100;
        }

        private static Point PolarToCartesian(double angleInDegrees, double radius)
        {
            // Subtracting 90 degrees makes 0 degrees point to the top. Because screen Y grows
            // downward, angles then run clockwise, and 90 degrees maps to the right edge.
            var angleInRadians = (Math.PI / 180) * (angleInDegrees - 90);
            var x = radius * Math.Cos(angleInRadians);
            var y = radius * Math.Sin(angleInRadians);

            return new Point(x, y);
        }
    }
}
