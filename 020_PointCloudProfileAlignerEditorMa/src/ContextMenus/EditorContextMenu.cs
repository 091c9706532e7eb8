using Wellemex.App.Editor.ContextMenus;
using Wellemex.App.Editor.Contracts;
using Wellemex.App.Editor.PointCloudProfileAligner.Cad;
using Wellemex.App.Editor.PointCloudProfileAligner.Commands;
using Wellemex.App.Editor.PointCloudProfileAligner.Icons;
using Wellemex.App.Editor.PointCloudProfileAligner.Services;
using Wellemex.App.Icons.Cad;
using Wellemex.App.Translations;
using Wellemex.Cad.Wpf.Controls;
using Splat;
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows.Media;

namespace Wellemex.App.Editor.PointCloudProfileAligner.ContextMenus
{
  /// <summary>
  /// Menú contextual del editor con funcionalidades de dibujo y de transformación entre nubes.
  /// </summary>
  public class EditorContextMenu : BasicContextMenu
  {
    /// <summary>
    /// Servicio CAD.
    /// </summary>
    private static readonly ICadService cadService = Locator.Current.GetService<ICadService>();

    /// <summary>
    /// Servicio de modelos del editor. 
    /// </summary>
    private static readonly IModelService modelService = Locator.Current.GetService<IModelService>();

    /// <summary>
    /// Servicio de alianeción de nubes de puntos.
    /// </summary>
    private static readonly IPointCloudAlignService pointCloudAlignService = Locator.Current.GetService<IPointCloudAlignService>();

    /// <summary>
    /// Menú para dibujar en el Canvas de la nube fuente.
    /// </summary>
    /// <param name="args"></param>
    /// <returns></returns>
    private CommandItem DrawPolylineInSource(CanvasInteractionArgs args)
    {
      CommandItem commandItem = new CommandItem()
      {
        Action = () =>
        {
          // The layer change is asynchronous. Drawing starts only when SetCurrentLayer emits, and
          // ObserveOnDispatcher moves that callback to the UI thread, so the polyline lands on the
          // source drawing layer. Calling DrawPolyline directly would draw on whatever layer was
          // current before.
          cadService.SetCurrentLayer(EditorLayers.SRC_DRAWING_LAYER)
            .ObserveOnDispatcher()
            .Subscribe(_ =>
            {
              EditorCommands.DrawPolyline(args.Canvas);
            });
        },
        Description = TranslationSource.Instance["DrawPolylineInSourcePointCloud"],
        Image = new DrawInCloud()
        {
          Foreground = Brushes.Yellow,
          IconSize = 16
        }
      };

      return commandItem;
    }

    /// <summary>
    /// Capacidad de cambiar el nivel sobre cual se pinta directamente desde el context menú
    /// </summary>
    /// <param name="args"></param>
    /// <returns></returns>
    private CommandItem DrawPolylineInTarget(CanvasInteractionArgs args)
    {
      return new CommandItem()
      {
        Action = () =>
        {
          // This follows the same sequence as the source entry, but uses the reference drawing
          // layer; otherwise only the text and the icon colour differ.
          cadService.SetCurrentLayer(EditorLayers.REF_DRAWING_LAYER)
            .ObserveOnDispatcher()
            .Subscribe(_ =>
            {
              EditorCommands.DrawPolyline(args.Canvas);
            });
        },
        Description = TranslationSource.Instance["DrawPolylineInTargetPointCloud"],
        Image = new DrawInCloud()
        {
          Foreground = Brushes.Red,
          IconSize = 16
        }
      };
    }

    /// <summary>
    /// Dibujar una polilínea en el nivel activo.
    /// </summary>
    /// <param name="args"></param>
    /// <returns></returns>
    private CommandItem DrawPolyline(CanvasInteractionArgs args)
    {
      return new CommandItem()
      {
        Action = () =>
        {
          // No layer is set here, so the polyline goes to whatever layer is current.
          EditorCommands.DrawPolyline(args.Canvas);
        },
        Description = TranslationSource.Instance["DrawPolyline"],
        Image = new Polyline()
        {
          IconSize = 16
        }
      };
    }

    /// <summary>
    /// Aplicar transformación solo de traslación sobre la referencia actual.
    /// </summary>
    /// <param name="args"></param>
    /// <returns></returns>
    private CommandItem SetOffsetTransformation(CanvasInteractionArgs args)
    {
      // The three transformation entries act on the service's current Transformation; BuildMenu
      // only offers them when one exists.
      return new CommandItem()
      {
        Action = () =>
        {
          pointCloudAlignService.SetOffsetTransformation();
        },
        Description = TranslationSource.Instance["Translate"],
        Image = new Translation()
        {
          IconSize = 16
        }
      };
    }

    /// <summary>
    /// Aplicar transformación de traslación y orientación sobre la referencia actual.
    /// </summary>
    /// <param name="args"></param>
    /// <returns></returns>
    private CommandItem SetOffsetAndOrientationTransformation(CanvasInteractionArgs args)
    {
      return new CommandItem()
      {
        Action = () =>
        {
          pointCloudAlignService.SetOffsetTransformationAndOrientation();
        },
        Description = TranslationSource.Instance["TranslateAndRotate"] + " (" + TranslationSource.Instance["ByPoints"] + ")",
        Image = new LinesAlign()
        {
          IconSize = 16
        },
      };
    }

    /// <summary>
    /// Aplicar transformación de traslación y orientación sobre la referencia actual tomando como base una entidad.
    /// </summary>
    /// <param name="args"></param>
    /// <returns></returns>
    private CommandItem SetOffsetAndOrientationTransformationByEntity(CanvasInteractionArgs args)
    {
      return new CommandItem()
      {
        Action = () =>
        {
          pointCloudAlignService.SetOffsetTransformationAndOrientationByEntity();
        },
        Description = TranslationSource.Instance["TranslateAndRotate"] + " (" + TranslationSource.Instance["ByEntity"] + ")",
        Image = new LinesAlign()
        {
          IconSize = 16
        },
      };
    }

    /// <summary>
    /// Construcciones de menú.
    /// </summary>
    /// <param name="args"></param>
    /// <returns></returns>
    public override IEnumerable<CommandItem> BuildMenu(CanvasInteractionArgs args)
    {
      // The three services are resolved from the Splat locator once, when this class is first
      // used, so they must be registered before any menu is built.
      var items = new List<CommandItem>();


      // While the canvas is running an interactive command, no editor entries are offered and only
      // the base menu remains.
      if (!args.Canvas.InInteractiveCommand)
      {
        // Dibujar en el nivel de la nube fuente
        if (args.Canvas == EditorCanvasRegistry.SrcCanvas ||
            args.Canvas == EditorCanvasRegistry.UnifiedCanvas)
        {
          // The unified canvas shows both clouds, so it receives both the source and the target
          // drawing entries.
          items.Add(DrawPolylineInSource(args));
        }

        // Dibujar en el nivel de la nube destino
        if (args.Canvas == EditorCanvasRegistry.TrgCanvas ||
            args.Canvas == EditorCanvasRegistry.UnifiedCanvas)
        {
          items.Add(DrawPolylineInTarget(args));
        }

        items.Add(DrawPolyline(args));

        // Without a Transformation in the align service, the transformation entries are left out
        // rather than shown disabled.
        if (pointCloudAlignService.Transformation != null)
        {
          items.Add(SetOffsetTransformation(args));

          // When App.LockRotation is set, only the translation entry remains and both rotating
          // variants are omitted.
          if (!App.LockRotation)
          {
            items.Add(SetOffsetAndOrientationTransformation(args));
            items.Add(SetOffsetAndOrientationTransformationByEntity(args));
          }
        }
      }

      // Base entries are appended after the editor entries, so they always come last and are added
      // even during an interactive command.
      items.AddRange(base.BuildMenu(args));

      return items;
    }
  }
}
