using Wellemex.Wrappers.Alignments;
using System;
using System.IO;

namespace Wellemex.App.Editor.PointCloudProfileAligner.Models
{
  /// <summary>
  /// Referencia para el sistema de coordenadas de una nube.
  /// </summary>
  public class PointCloudReference
  {
    /// <summary>
    /// Alineación seleccionada.
    /// </summary>
    public Alignment Alignment { get; private set; }

    /// <summary>
    /// Coordenada X del origen del sistema.
    /// </summary>
    public double RealX { get; private set; }

    /// <summary>
    /// Coordenada Y del origen del sistema.
    /// </summary>
    public double RealY { get; private set; }

    /// <summary>
    /// Coordenada Z del origen del sistema.
    /// </summary>
    public double RealZ { get; private set; }

    /// <summary>
    /// Constructor por defecto, solo se admiten alineaciones para la referencia.
    /// </summary>
    /// <param name="align"></param>
    public PointCloudReference(Alignment align)
    {
      if (align == null)
      {
        throw new NullReferenceException("Missing alignment for reference");
      }

      // Both constructors require at least two vertices, because extrapolation outside the PK
      // range reads the first two or the last two vertices.
      if (align.Count < 2)
      {
        throw new InvalidDataException("An Alignment with less than 2 vertices was given");
      }

      // This constructor leaves RealX, RealY and RealZ at 0, so TOP heights are measured from z =
      // 0.
      Alignment = align;
    }

    /// <summary>
    /// Constructor con parámetros.
    /// </summary>
    /// <param name="align"></param>
    /// <param name="rx"></param>
    /// <param name="ry"></param>
    /// <param name="rz"></param>
    public PointCloudReference(Alignment align, double rx, double ry, double rz)
    {
      if (align == null)
      {
        throw new NullReferenceException("Missing alignment for reference");
      }

      if (align.Count < 2)
      {
        throw new InvalidDataException("An Alignment with less than 2 vertices was given");
      }

      Alignment = align;
      RealX = rx;
      RealY = ry;
      RealZ = rz;
    }

    /// <summary>
    /// Aplicar interpolación lineal en planta de un punto sobre la alineación.
    /// </summary>
    /// <param name="pk"></param>
    /// <param name="offset"></param>
    /// <param name="start"></param>
    /// <param name="end"></param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    private void LerpSegmentWithPk(double pk, double offset, AlignmentVertex start, AlignmentVertex end, out double x, out double y)
    {
      x = y = 0;

      // alpha is not clamped, so outside the segment it extrapolates. For example, with start.Pk
      // 100, end.Pk 200 and pk 50, alpha is -0.5, placing the point half a segment before start.
      // This needs start.Pk and end.Pk to differ.
      double alpha = (pk - start.Pk) / (end.Pk - start.Pk);

      double sx = start.CoordX;
      double sy = start.CoordY;

      double ex = end.CoordX;
      double ey = end.CoordY;

      x = (alpha * ex + (1 - alpha) * sx);
      y = (alpha * ey + (1 - alpha) * sy);

      // Offset to the right of the segment, as Alignment.CalculatePoint does.
      double length = Math.Sqrt((ex - sx) * (ex - sx) + (ey - sy) * (ey - sy));
      // (dy, -dx) / length is the unit normal to the right of travel. For a segment from (0,0) to
      // (10,0) with offset 2, the point moves to y = -2. This needs the two endpoints to differ.
      x += offset * (ey - sy) / length;
      y -= offset * (ex - sx) / length;
    }

    /// <summary>
    /// Calcular PKRV dado un pk.
    /// </summary>
    /// <param name="pk"></param>
    /// <param name="offset"></param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    private void CalculatePoint(double pk, double offset, out double x, out double y)
    {
      x = y = 0;

      // Within [FirstPk, LastPk] the alignment's own geometry is used; outside it, the first or
      // last segment is extended as a straight line. Azimuth and inclination are computed but then
      // discarded.
      if (pk >= Alignment.FirstPk() && pk <= Alignment.LastPk())
      {
        double azimut = 0, inclinacion = 0;
        Alignment.CalculatePoint(pk, offset, ref x, ref y, ref azimut, ref inclinacion);
      }
      else
      {
        if (pk < Alignment.FirstPk())
        {
          LerpSegmentWithPk(pk, offset, Alignment[0], Alignment[1], out x, out y);
        }
        else // pk > Alignment.LastPk()
        {
          LerpSegmentWithPk(pk, offset, Alignment[Alignment.Count - 2], Alignment[Alignment.Count - 1], out x, out y);
        }
      }
    }

    /// <summary>
    /// Calcular coordenadas reales de un punto tomado desde la referencia.
    /// </summary>
    /// <param name="pk"></param>
    /// <param name="height"></param>
    /// <param name="plane"></param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="z"></param>
    /// <returns></returns>
    public bool GetRealCoordinates(double pk, double height, CUT_PLANE plane, out double x, out double y, out double z)
    {
      x = y = z = 0;

      // With UNDEFINED, this returns false and x, y and z stay at 0.
      if (plane == CUT_PLANE.UNDEFINED)
      {
        return false;
      }

      switch (plane)
      {
        case CUT_PLANE.FRONT:
          {
            // In FRONT, height is passed as the lateral offset from the alignment, and z stays 0.
            CalculatePoint(pk, height, out x, out y);

            // En alzado se han invertido de consistencia del algoritmo RANSAC.
            y = -y;

            break;
          }
        case CUT_PLANE.TOP:
          {
            // In TOP, the point lies on the alignment axis itself and height becomes elevation
            // above RealZ.
            CalculatePoint(pk, 0, out x, out y);

            z = RealZ + height;

            break;
          }
        default:
          return false;
      }

      return true;
    }

    /// <summary>
    /// Calcular coordenadas locales de un punto tomado desde la propia nube.
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="z"></param>
    /// <param name="plane"></param>
    /// <param name="pk"></param>
    /// <param name="height"></param>
    /// <returns></returns>
    public bool GetLocalCoordinates(double x, double y, double z, CUT_PLANE plane, out double pk, out double height)
    {
      pk = height = 0;

      if (plane == CUT_PLANE.UNDEFINED)
      {
        return false;
      }

      var v = new AlignmentVertex();
      var offset = 0.0;

      // In FRONT GetRealCoordinates inverts y: undo it before projecting on the alignment.
      Alignment.Analyze(x, plane == CUT_PLANE.FRONT ? -y : y, v, ref offset);

      pk = v.Pk;

      // This mirrors GetRealCoordinates: a FRONT height comes back as the lateral offset, and a
      // TOP height as z - RealZ.
      switch (plane)
      {
        case CUT_PLANE.FRONT:
          height = offset;
          break;
        case CUT_PLANE.TOP:
          height = z - RealZ;
          break;
        default:
          return false;
      }

      return true;
    }
  }
}
