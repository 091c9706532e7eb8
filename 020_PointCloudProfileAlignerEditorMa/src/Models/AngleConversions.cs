using System;

namespace Wellemex.App.Editor.PointCloudProfileAligner.Models
{
    /// <summary>
    /// Angles of the transformations.
    /// </summary>
    public static class AngleConversions
    {
        /// <summary>
        /// Signed angle (radians, counter-clockwise positive, in (-pi, pi]) that turns the direction o→e into t→te
        /// (0 when either has no length).
        /// </summary>
        public static double AngleBetween(double ox, double oy, double ex, double ey, double tx, double ty, double tex, double tey)
        {
            double ux = ex - ox, uy = ey - oy;
            double vx = tex - tx, vy = tey - ty;
            return Math.Atan2(ux * vy - uy * vx, ux * vx + uy * vy);
        }

        /// <summary>
        /// Radians to centesimal degrees (gon: 400 a turn).
        /// </summary>
        public static double radsToCent(double rads)
        {
            return rads * 200.0 / Math.PI;
        }
    }
}
