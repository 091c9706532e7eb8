using Wellemex.Wrappers.LocalSystems;

namespace Wellemex.App.Editor.PointCloudProfileAligner.Models
{
  /// <summary>
  /// Transformación en 3D.
  /// </summary>
  public class Transformation3D : INativeNode
  {
    /// <summary>
    /// Objeto que encapsula internamente la funcionalidad.
    /// </summary>
    private TwoPointTransformation3D transformationObject;

    /// <summary>
    /// Coordenada X de aplicación de la transformación.
    /// </summary>
    public double OriginX { get; set; }

    /// <summary>
    /// Coordenada Y de aplicación de la transformación.
    /// </summary>
    public double OriginY { get; set; }

    /// <summary>
    /// Coordenada Z de aplicación de la transformación.
    /// Es necesaria en caso de alzado.
    /// </summary>
    public double OriginZ { get; set; }

    /// <summary>
    /// Coordenada X del objetivo de aplicación de la transformación.
    /// </summary>
    public double TargetX { get; set; }

    /// <summary>
    /// Coordenada Y del objetivo de aplicación de la transformación.
    /// </summary>
    public double TargetY { get; set; }

    /// <summary>
    /// Coordenada Z del objetivo de aplicación de la transformación.
    /// </summary>
    public double TargetZ { get; set; }

    /// <summary>
    /// Offset en coordenadas X.
    /// </summary>
    public double OffsetX { get; set; }

    /// <summary>
    /// Offset en coordenadas Y.
    /// </summary>
    public double OffsetY { get; set; }


    /// <summary>
    /// Offset en coordenadas Z.
    /// </summary>
    public double OffsetZ { get; set; }

    /// <summary>
    /// Cambio de orientación entre los ejes de ambas nubes.
    /// </summary>
    public double RotationZ { get; set; }

    /// <summary>
    /// Plano de trabajo.
    /// </summary>
    private CUT_PLANE _Plane = CUT_PLANE.UNDEFINED;

    /// <summary>
    /// Constructor por defecto.
    /// </summary>
    public Transformation3D(CUT_PLANE plane)
    {
      // This constructor builds no internal object. Until BuildTransformation or Load runs, Apply
      // and ApplyInverse leave coordinates unchanged and Save returns false.
      _Plane = plane;
    }

    /// <summary>
    /// Crear una transformación 3D desde una transformación 2D.
    /// </summary>
    /// <param name="srcReference"></param>
    /// <param name="trgReference"></param>
    public Transformation3D(CUT_PLANE plane, Transformation2D tr2D, PointCloudReference srcReference, PointCloudReference trgReference)
    {
      _Plane = plane;

      double ox = 0, oy = 0, oz = 0;
      double ex = 0, ey = 0, ez = 0;
      double tx = 0, ty = 0, tz = 0;
      double tex = 0, tey = 0, tez = 0;

      // Origin and end come from the source reference, while target and target end come from the
      // target reference. The direction origin→end and the direction target→target end are the two
      // directions compared for RotationZ.
      srcReference.GetRealCoordinates(tr2D.OriginX, tr2D.OriginY, plane, out ox, out oy, out oz);

      srcReference.GetRealCoordinates(tr2D.EndX, tr2D.EndY, plane, out ex, out ey, out ez);

      trgReference.GetRealCoordinates(tr2D.TargetX, tr2D.TargetY, plane, out tx, out ty, out tz);

      trgReference.GetRealCoordinates(tr2D.TargetEndX, tr2D.TargetEndY, plane, out tex, out tey, out tez);

      OriginX = ox;
      OriginY = oy;
      OriginZ = oz;

      TargetX = tx;
      TargetY = ty;
      TargetZ = tz;

      OffsetX = TargetX - OriginX;
      OffsetY = TargetY - OriginY;

      // La cota es irrelevante a la hora de desplazar en planta.
      OffsetZ = (plane == CUT_PLANE.FRONT) ? 0 : TargetZ - OriginZ;

      // In TOP, only a translation is derived. In other planes, RotationZ is the angle
      // AngleConversions gives between segment o→e and segment t→te in plan.
      RotationZ = (plane == CUT_PLANE.TOP) ? 0 : AngleConversions.AngleBetween(ox, oy, ex, ey, tx, ty, tex, tey);

      BuildTransformation();
    }

    /// <summary>
    /// Constructor que toma los valores elementales de los puntos de una transformación.
    /// </summary>
    /// <param name="ox"></param>
    /// <param name="oy"></param>
    /// <param name="oz"></param>
    /// <param name="ex"></param>
    /// <param name="ey"></param>
    /// <param name="ez"></param>
    /// <param name="tx"></param>
    /// <param name="ty"></param>
    /// <param name="tz"></param>
    /// <param name="tex"></param>
    /// <param name="tey"></param>
    /// <param name="tez"></param>
    public Transformation3D(CUT_PLANE plane, 
                            double ox, double oy, double oz, 
                            double ex, double ey, double ez, 
                            double tx, double ty, double tz, 
                            double tex, double tey, double tez)
    {
      _Plane = plane;

      OriginX = ox;
      OriginY = oy;
      OriginZ = oz;

      TargetX = tx;
      TargetY = ty;
      TargetZ = tz;

      OffsetX = TargetX - OriginX;
      OffsetY = TargetY - OriginY;
      // Unlike the constructor from Transformation2D, this one takes OffsetZ from the z values
      // even in FRONT.
      OffsetZ = TargetZ - OriginZ;

      RotationZ = (plane == CUT_PLANE.TOP) ? 0 : AngleConversions.AngleBetween(ox, oy, ex, ey, tx, ty, tex, tey);

      BuildTransformation();
    }

    /// <summary>
    /// Construir el objeto interno de transformación a partir de los parámetros actuales.
    /// </summary>
    public void BuildTransformation()
    {
      // Only OriginX, OriginY, the three offsets and RotationZ reach the internal object; OriginZ
      // and the target values do not. Property setters do not rebuild it, so after changing any of
      // those six values this must be called again for Apply to see the change.
      transformationObject = new TwoPointTransformation3D(
      OriginX,
      OriginY,
      OffsetX,
      OffsetY,
      OffsetZ,
      RotationZ);
    }

    /// <summary>
    /// Aplicar la transformación.
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="z"></param>
    public void Apply(ref double x, ref double y, ref double z)
    {
      double xx, yy, zz;

      // With no internal object, or when Transform reports failure, x, y and z are left as they
      // came in and the caller gets no signal.
      if (transformationObject != null && 
          transformationObject.Transform(x, y, z, out xx, out yy, out zz) == true)
      {
        x = xx;
        y = yy;
        z = zz;
      }
    }

    /// <summary>
    /// Aplicar la transformación inversa.
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="z"></param>
    public void ApplyInverse(ref double x, ref double y, ref double z)
    {
      double xx, yy, zz;

      if (transformationObject != null && 
          transformationObject.TransformInverse(x, y, z, out xx, out yy, out zz) == true)
      {
        x = xx;
        y = yy;
        z = zz;
      }
    }

    /// <summary>
    /// Cargar la transformación desde fichero.
    /// </summary>
    /// <param name="ntrFilename"></param>
    /// <returns></returns>
    public bool Load(string ntrFilename)
    {
      // Only a TwoPointTransformation3D whose parameters can be read replaces the current state.
      // Otherwise everything is kept and false is returned.
      var loadedSL = LocalSystem.LoadLocalSystemFile(ntrFilename) as TwoPointTransformation3D;
      if (loadedSL != null &&
          loadedSL.GetParameters(out var ox, out var oy, out var dx, out var dy, out var dz, out var angle) == true)
      {
        transformationObject = loadedSL;

        // The file yields only these six parameters, so OriginZ, the target values and the plane
        // keep their previous values.
        OriginX = ox;
        OriginY = oy;
        OffsetX = dx;
        OffsetY = dy;
        OffsetZ = dz;
        RotationZ = angle;

        return true;
      }

      return false;
    }

    /// <summary>
    /// Salvar la transformación a un fichero.
    /// </summary>
    /// <param name="ntrFilename"></param>
    /// <returns></returns>
    public bool Save(string ntrFilename)
    {
      // Save returns false when nothing has been built or loaded yet.
      if (transformationObject == null)
      {
        return false;
      }

      return transformationObject.SaveNtrByParameters(ntrFilename);
    }

    /// <summary>
    /// Clonar la transformación.
    /// </summary>
    /// <returns></returns>
    public INativeNode Clone()
    {
      var clone = new Transformation3D(_Plane)
      {
        OriginX = this.OriginX,
        OriginY = this.OriginY,
        OriginZ = this.OriginZ,
        TargetX = this.TargetX,
        TargetY = this.TargetY,
        TargetZ = this.TargetZ,
        OffsetX = this.OffsetX,
        OffsetY = this.OffsetY,
        OffsetZ = this.OffsetZ,
        RotationZ = this.RotationZ
      };

      // Rebuilding gives the clone its own internal object made from the copied values, so a later
      // BuildTransformation on either object does not affect the other.
      clone.BuildTransformation();

      return clone;
    }
  }
}
