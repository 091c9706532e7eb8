using Wellemex.Wrappers.Alignments;
using Wellemex.Wrappers.LocalSystems;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;

namespace Wellemex.App.Editor.PointCloudProfileAligner.Models
{
  /// <summary>
  /// Implementación modelo de transformación.
  /// </summary>
  class TransformationModel : NativeModel
  {
    /// <summary>
    /// Transformaciones.
    /// </summary>
    private List<Transformation3D> transformations = new List<Transformation3D>();

    /// <summary>
    /// Transformación elegida.
    /// </summary>
    private Transformation3D _TargetTransformation;

    /// <summary>
    /// Identificador del modelo.
    /// </summary>
    public override string ID
    {
      get { return base.GID; }
    }

    /// <summary>
    /// Número de transformaciones, en teoría siempre será 1.
    /// </summary>
    public override int Count
    {
      get { return transformations.Count; }
    }

    /// <summary>
    /// Referencia a la transformación dentro del sistema de coordenadas de la nube donde se está creando.
    /// </summary>
    public PointCloudReference SrcReference { get; set; }

    /// <summary>
    /// Referencia a la transformación dentro del sistema de coordenadas de la nube destino.
    /// </summary>
    public PointCloudReference TrgReference { get; set; }

    /// <summary>
    /// Plano en el que se está trabajando.
    /// </summary>
    public CUT_PLANE CutPlane { get; set; } = CUT_PLANE.UNDEFINED;

    /// <summary>
    /// Subject para detectar los cambios en la transformación.
    /// </summary>
    public Subject<Transformation3D> TargetTransformationSubject { get; }

    /// <summary>
    /// La transformación a usar en cuenta durante el proceso de alineación de nubes.
    /// Emite cambios via el subject TargetTransformationSubject tras ser asignado un nuevo valor.
    /// </summary>
    public Transformation3D TargetTransformation 
    { 
      get { return _TargetTransformation;  }
      set 
      {
        _TargetTransformation = value;
        // Notifies on every assignment, including null or the same value, so subscribers must
        // handle null.
        TargetTransformationSubject.OnNext(value);
      }
    }

    /// <summary>
    /// Constructor por defecto.
    /// </summary>
    public TransformationModel() : base()
    {
      HistoryManager.RegisterModel(this);
      TargetTransformationSubject = new Subject<Transformation3D>();
    }

    /// <summary>
    /// Indice de la transformación en nuestra colección interna.
    /// </summary>
    /// <param name="node"></param>
    /// <returns></returns>
    public override int GetIndex(INativeNode node)
    {
      // The cast throws for a node that isn't a Transformation3D. A missing node gives -1.
      return transformations.IndexOf((Transformation3D)node);
    }

    /// <summary>
    /// Obtener una transformación dado su índice.
    /// </summary>
    /// <param name="i"></param>
    /// <returns></returns>
    public override INativeNode GetNode(int i)
    {
      return transformations[i];
    }

    /// <summary>
    /// Obtener todas las transformaciones.
    /// </summary>
    /// <returns></returns>
    public override IEnumerable<INativeNode> GetNodes()
    {
      // Returns a copy, so callers cannot change the internal list, and later inserts don't affect
      // their enumeration.
      return new List<Transformation3D>(transformations);
    }

    /// <summary>
    /// Crear una transformación 3D desde una transformación 2D.
    /// </summary>
    /// <param name="transform2D"></param>
    /// <returns></returns>
    public Transformation3D ToTransfrom3D(Transformation2D transform2D)
    {
      // Without both references or an input, no 3D transformation can be built, so null is
      // returned.
      if (SrcReference == null || TrgReference == null || transform2D == null)
      {
        return null;
      }

      return new Transformation3D(CutPlane, transform2D, SrcReference, TrgReference);
    }

    /// <summary>
    /// Calcular transformación promediada de todo lo contenido en el modelo.
    /// </summary>
    /// <returns></returns>
    public Transformation3D GetAvgTransformation()
    {
      // Returning null on an empty collection avoids dividing by a zero count below.
      if (!transformations.Any())
      {
        return null;
      }

      var avg = new Transformation3D(CutPlane);

      foreach (var t in transformations)
      {
        avg.OriginX += t.OriginX;
        avg.OriginY += t.OriginY;
        avg.OffsetX += t.OffsetX;
        avg.OffsetY += t.OffsetY;
        avg.OffsetZ += t.OffsetZ;
        avg.RotationZ += t.RotationZ;
      }

      avg.OriginX /= transformations.Count;
      avg.OriginY /= transformations.Count;
      avg.OffsetX /= transformations.Count;
      avg.OffsetY /= transformations.Count;
      avg.OffsetZ /= transformations.Count;
      // Every field is a plain arithmetic mean. Example: offsets 2 and 4 give 3.
      avg.RotationZ /= transformations.Count;

      // Rebuilds after the fields change so the built transformation matches the averaged values.
      avg.BuildTransformation();

      return avg;
    }

    /// <summary>
    /// Cargar una transformación desde un fichero.
    /// </summary>
    /// <param name="filename"></param>
    /// <returns></returns>
    public override bool Load(string filename)
    {
      if (!System.IO.File.Exists(filename))
      {
        return false;
      }

      // Loads into a separate instance so a failed load leaves the current collection untouched.
      var tmp = new Transformation3D(CutPlane);

      // Cargar una transformación.
      if (tmp.Load(filename))
      {
        // A successful load replaces everything, leaving exactly one transformation.
        transformations.Clear();
        transformations.Add(tmp);

        // Subscribers receive a copy taken after the replacement.
        Nodes.OnNext(GetNodes());

        return true;
      }

      return false;
    }

    /// <summary>
    /// Salvar la transformación a un fichero.
    /// </summary>
    /// <param name="filename"></param>
    /// <returns></returns>
    public override bool Save(string filename)
    {
      // Having nothing to save, no target or an undefined plane still reports success.
      if (!transformations.Any() || TargetTransformation == null || CutPlane == CUT_PLANE.UNDEFINED)
      {
        return true;
      }

      // Only TargetTransformation is written, not the collection contents.
      return TargetTransformation.Save(filename);
    }

    /// <summary>
    /// Insertar nodos en la colección.
    /// </summary>
    /// <param name="index"></param>
    /// <param name="node"></param>
    protected override void NativeInsertNode(ref int index, INativeNode node)
    {
      // Any out-of-range index, such as -1, appends. The ref parameter then reports the index
      // actually used.
      if (index < 0 || index >= transformations.Count)
      {
        transformations.Add((Transformation3D)node);
        index = transformations.Count - 1;
      }
      else
      {
        transformations.Insert(index, (Transformation3D)node);
      }
    }

    /// <summary>
    /// Quitar un nodo de la colección.
    /// </summary>
    /// <param name="index"></param>
    protected override void NativeRemoveNode(int index)
    {
      if (index < 0 || index >= transformations.Count)
      {
        // Out-of-range indices raise IndexOutOfRangeException here, before the list can raise its
        // own exception type.
        throw new IndexOutOfRangeException();
      }

      transformations.RemoveAt(index);
    }

    /// <summary>
    /// Actualizar una transformación.
    /// </summary>
    /// <param name="index"></param>
    /// <param name="node"></param>
    protected override void NativeUpdateNode(int index, INativeNode node)
    {
      if (index < 0 || index >= transformations.Count)
      {
        throw new IndexOutOfRangeException();
      }

      transformations[index] = (Transformation3D)node;
    }

    /// <summary>
    /// Quitar nuestro modelo de la lista de modelos en el gestor de históricos.
    /// </summary>
    public override void Dispose()
    {
      // Unregisters this model from the history manager by its ID.
      HistoryManager.RemoveHistory(this.ID);
    }
  }
}
