using System;
using System.Linq;
using System.Windows.Media;

namespace Wellemex.App.Editor.PointCloudProfileAligner.Models
{
  /// <summary>
  /// Transformación 2D.
  /// </summary>
  public class Transformation2D
  {
    /// <summary>
    /// Punto base.
    /// </summary>
    public double OriginX { get; set; }

    /// <summary>
    /// Punto base.
    /// </summary>
    public double OriginY { get; set; }

    /// <summary>
    /// Punto para calcular el azimut origen.
    /// </summary>
    public double EndX { get; set; }

    /// <summary>
    /// Punto para calcular el azimut origen.
    /// </summary>
    public double EndY { get; set; }

    /// <summary>
    /// Punto destino.
    /// </summary>
    public double TargetX { get; set; }

    /// <summary>
    /// Punto destino.
    /// </summary>
    public double TargetY { get; set; }

    /// <summary>
    /// Punto para calcular el azimut destino.
    /// </summary>
    public double TargetEndX { get; set; }

    /// <summary>
    /// Punto para calcular el azimut destino.
    /// </summary>
    public double TargetEndY { get; set; }

    /// <summary>
    /// Desplazamiento en X.
    /// </summary>
    public double OffsetX
    {
      get { return TargetX - OriginX; }
    }

    /// <summary>
    /// Desplazamiento en Y.
    /// </summary>
    public double OffsetY
    {
      get { return TargetY - OriginY; }
    }

    /// <summary>
    /// Azimut origen.
    /// </summary>
    public double OriginAzimut
    {
      get
      {
        // Atan2 takes dy first and returns radians in (-π, π]. An end point one unit above the
        // origin gives π/2.
        return Math.Atan2(EndY - OriginY, EndX - OriginX);
      }
    }

    /// <summary>
    /// Azimut destino.
    /// </summary>
    public double TargetAzimut
    {
      get
      {
        return Math.Atan2(TargetEndY - TargetY, TargetEndX - TargetX);
      }
    }

    /// <summary>
    /// Calcular la matriz de transformación (rotación y traslación).
    /// </summary>
    /// <returns></returns>
    public Matrix CalculateTransformMatrix()
    {
      var dx = TargetX - OriginX;
      var dy = TargetY - OriginY;

      var translationMatrix = new Matrix();
      translationMatrix.Translate(dx, dy);

      var rotationMatrix = new Matrix();
      var angle = AngleConversions.AngleBetween(OriginX, OriginY, EndX, EndY, TargetX, TargetY, TargetEndX, TargetEndY);
      // The angle is handled as radians and converted here because Matrix.RotateAt takes degrees.
      angle *= 180.0 / Math.PI;

      // Rotating about the origin point keeps it fixed, so the later translation lands it exactly
      // on the target point.
      rotationMatrix.RotateAt(angle, OriginX, OriginY);

      Matrix transformMatrix = new Matrix();
      transformMatrix = rotationMatrix;
      // Append applies the translation after the rotation. Example: with origin (0,0), target
      // (5,0) and 90°, the point (1,0) rotates to (0,1), then moves to (5,1).
      transformMatrix.Append(translationMatrix);

      return transformMatrix;
    }
  }
}
