/*
 * Hosts the source, target and unified CAD canvases and switches between a unified view (tab 0)
 * and a two-canvas view (tab 1). The constructor binds CurrentInCommand from the CAD service,
 * registers the alignment service's TransformationModel, wires the menu's back and forward actions
 * to that model's history, registers the canvases and hands them to the alignment service. It then
 * builds the tab commands, which are disabled while a CAD command runs, and keeps the service's
 * tab flag and the visibility properties in step with SelectedTabIndex. The render-completed
 * handlers zoom a canvas for a fixed number of renders and then detach themselves.
 */
using Wellemex.App.Editor.Contracts;
using Wellemex.App.Editor.PointCloudProfileAligner.Cad;
using Wellemex.App.Editor.PointCloudProfileAligner.Models;
using Wellemex.App.Editor.PointCloudProfileAligner.Services;
using Wellemex.App.Editor.ViewModels;
using Wellemex.Cad;
using DynamicData;
using DynamicData.Binding;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;

namespace Wellemex.App.Editor.PointCloudProfileAligner.ViewModels
{
    public partial class MainViewModel: ViewModelBase
    {
        /// <summary>
        /// Both services are resolved once through Splat's Locator when the type is first
        /// initialized, so they must already be registered by then or these fields stay null.
        /// </summary>
        private static readonly IFileDialogService fileDialogService = Locator.Current.GetService<IFileDialogService>();
        private static readonly IPointCloudAlignService pointCloudAlignService = Locator.Current.GetService<IPointCloudAlignService>();

        private ICadCanvas cadCanvasSrc;
        private ICadCanvas cadCanvasTrg;
        private ICadCanvas cadCanvasUnified;

        private CadPointCloud sourceCadPointCloud;
        private CadPointCloud targetCadPointCloud;

        private CadReferencedPointCloud sourceCadReferencedPointCloud;
        private CadReferencedPointCloud targetCadReferencedPointCloud;

        TransformationModel transformationModel = null;

        private readonly bool isInCommand;

        [Reactive]
        public bool TabControlEnabled { get; set; }

        [Reactive]
        public int SelectedTabIndex { get; set; }

        [Reactive]
        public string UnifiedCanvasLabelX { get; set; }
        [Reactive]
        public string UnifiedCanvasLabelY { get; set; }

        /// <summary>
        /// Each counter is the number of remaining render completions that trigger a zoom; for
        /// example, with srcRefZooms at 6 the handler zooms on six renders and unsubscribes on the
        /// sixth.
        /// </summary>
        int srcRefZooms = 6;
        int trgRefZooms = 5;

        int srcZooms = 5;
        int trgZooms = 5;

        /// <summary>
        /// This property is computed and not [Reactive], so bindings refresh only through the
        /// manual RaisePropertyChanged in the SelectedTabIndex subscription. Any index other than 0
        /// collapses the unified canvas.
        /// </summary>
        public Visibility UnifiedCanvasVisibility
        {
            get
            {
                if (SelectedTabIndex != 0)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Visible only for index 1, so an index that is neither 0 nor 1 would collapse both views.
        /// </summary>
        public Visibility MultipleCanvasVisibility
        {
            get
            {
                if (SelectedTabIndex != 1)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        public ReactiveCommand<Unit, Unit> ShowMultipleCanvas { get; }
        public ReactiveCommand<Unit, Unit> ShowUnifiedCanvas { get; }

        /// <summary>
        /// The Fody ObservableAsProperty backing is filled by ToPropertyEx in the constructor and
        /// reads false until the CAD service emits.
        /// </summary>
        [ObservableAsProperty]
        private bool CurrentInCommand { get; }

        public MainViewModel(ICadCanvas srcCanvas, ICadCanvas trgCanvas, ICadCanvas unifiedCanvas)
        {
            TabControlEnabled = true;
            UnifiedCanvasLabelX = "X";
            UnifiedCanvasLabelY = "Y";

            this.Services.Cad.CurrentInCommand
                .ToPropertyEx(this, x => x.CurrentInCommand)
                .DisposeWith(Disposables);

            transformationModel = pointCloudAlignService.Transformation;
            this.Services.Model.Add(transformationModel);
            // With a TOP cut plane the vertical axis of the unified canvas shows Z instead of Y;
            // the check runs once, so a later change of CutPlane does not relabel it.
            if (transformationModel.CutPlane == CUT_PLANE.TOP)
            {
                UnifiedCanvasLabelY = "Z";
            }
            RegisterCanvas(srcCanvas, trgCanvas, unifiedCanvas);

            // Each history change pushes the model's CanGoBack and CanGoForward into the menu, so
            // the back and next entries are enabled only when the model can move.
            transformationModel.HistoryChanged.Subscribe( 
                d => 
                {
                    this.Services.Menu.SetCanGoBack(transformationModel.CanGoBack);
                    this.Services.Menu.SetCanGoNext(transformationModel.CanGoForward);
                })
                .DisposeWith(Disposables);

            // GoBack returns an observable that has to be subscribed for anything to happen.
            // SetOutput is called right away, without waiting for it to finish, because a
            // ReactiveUI interaction whose handler sets no output raises an unhandled-interaction
            // error.
            this.Services.Menu.GoBack.RegisterHandler(ctx => 
            {
                transformationModel.GoBack().Subscribe();
                ctx.SetOutput(Unit.Default);
            })
            .DisposeWith(Disposables);
            
            this.Services.Menu.GoNext.RegisterHandler(ctx => 
            {
                transformationModel.GoForward().Subscribe();
                ctx.SetOutput(Unit.Default);
            })
            .DisposeWith(Disposables);


            // Paso el canvas cuando ya está creado,
            pointCloudAlignService.SetCanvas(srcCanvas, trgCanvas, unifiedCanvas);

            // SetCanvas above has to come before the SelectedTabIndex subscription below, since
            // its first emission calls SetOnUnifiedTab, which touches every canvas.
            var canCutMultiple = this.WhenAny(
                v => v.SelectedTabIndex,
                v => v.CurrentInCommand,
                (tab, inCommand) =>
                {
                    // For example, tab 0 with no running CAD command gives true, while tab 1 or an
                    // active command gives false.
                    return tab.Value != 1 && !inCommand.Value;
                });
            ShowMultipleCanvas = ReactiveCommand.Create( () => { SelectedTabIndex = 1; }, canCutMultiple);

            var canCutUnified = this.WhenAny(
                v => v.SelectedTabIndex,
                v => v.CurrentInCommand,
                (tab, inCommand) =>
                {
                    return tab.Value != 0 && !inCommand.Value;
                });
            // Besides switching the tab, the unified canvas is made the CAD service's current
            // canvas, which the multiple-canvas command does not do.
            ShowUnifiedCanvas = ReactiveCommand.Create(() => 
                {
                    SelectedTabIndex = 0;
                    this.Services.Cad.Canvas.SetCurrentSync(cadCanvasUnified.ID);
                }, canCutUnified);

            // WhenAnyValue emits the current value first, so at start (index 0) the service is put
            // in unified mode. ObserveOnDispatcher moves each update onto the UI dispatcher before
            // the service and bindings are touched.
            this.WhenAnyValue(x => x.SelectedTabIndex)
                .ObserveOnDispatcher()
                .Subscribe(index =>
                {
                    pointCloudAlignService.SetOnUnifiedTab(index == 0);
                    this.RaisePropertyChanged(nameof(MultipleCanvasVisibility));
                    this.RaisePropertyChanged(nameof(UnifiedCanvasVisibility));
                })
                .DisposeWith(Disposables);
        }

        /// <summary>
        /// Canvases are stored both in the fields and in the static EditorCanvasRegistry, and each
        /// registration's setup runs only when the CAD canvas service's Register observable emits.
        /// </summary>
        private void RegisterCanvas(ICadCanvas srcCanvas, ICadCanvas trgCanvas, ICadCanvas unifiedCanvas)
        {
            cadCanvasSrc = srcCanvas;
            cadCanvasTrg = trgCanvas;
            cadCanvasUnified = unifiedCanvas;

            EditorCanvasRegistry.SrcCanvas = srcCanvas;
            EditorCanvasRegistry.TrgCanvas = trgCanvas;
            EditorCanvasRegistry.UnifiedCanvas = unifiedCanvas;

            // The source canvas loads its file only if a path is set, then gets a drawing layer
            // that uses the user line width and cannot be deleted or renamed. That layer is made
            // the current layer before the redisplay.
            this.Services.Cad.Canvas.Register(srcCanvas).Subscribe(d =>
            {
                // carga del fichero LAS con nube de puntos
                if (!string.IsNullOrEmpty(App.SourceFilePath))
                {
                    LoadWritePointCloud(App.SourceFilePath, srcCanvas);
                }

                // Crea capa del dibujo
                var srcdrwlayer = srcCanvas.NewLayer(EditorLayers.SRC_DRAWING_LAYER);
                // escribir sobre esta capa
                srcdrwlayer.LineWidth = Properties.Settings.Default.UserLineWidth;
                srcdrwlayer.CanBeDeleted = false;
                srcdrwlayer.CanBeRenamed = false;
                this.Services.Cad.SetCurrentLayer(EditorLayers.SRC_DRAWING_LAYER).Subscribe();

                // refresco de dibujo.
                srcCanvas.ForceRedisplay(false);
            });

            // Unlike the source branch, this one loads the file read-only and makes the target
            // canvas current synchronously before selecting REF_DRAWING_LAYER.
            this.Services.Cad.Canvas.Register(trgCanvas).Subscribe(d =>
            {
                // carga del fichero LAS con nube de puntos
                if (!string.IsNullOrEmpty(App.TargetFilePath))
                {
                    LoadReadOnlyPointCloud(App.TargetFilePath, trgCanvas);
                }

                // Crea capa del dibujo
                var trgdrwlayer = trgCanvas.NewLayer(EditorLayers.REF_DRAWING_LAYER);
                // escribir sobre esta capa
                trgdrwlayer.LineWidth = Properties.Settings.Default.UserLineWidth;
                trgdrwlayer.CanBeDeleted = false;
                trgdrwlayer.CanBeRenamed = false;
                this.Services.Cad.Canvas.SetCurrentSync(trgCanvas.ID);
                this.Services.Cad.SetCurrentLayer(EditorLayers.REF_DRAWING_LAYER).Subscribe();

                // refresco de dibujo.
                trgCanvas.ForceRedisplay(false);
            });

            // The unified canvas is registered with an empty callback: no file is loaded and no
            // layer is created for it here.
            this.Services.Cad.Canvas.Register(unifiedCanvas).Subscribe(d =>  
            { 
            });
        }


        /// <summary>
        /// Each of the four render handlers follows the same pattern: it returns once its counter
        /// is exhausted, wraps comandoZoomExtension in Lock/UnlockRendering, decrements the counter
        /// and detaches itself when the counter reaches zero. For example, trgRefZooms at 5 gives
        /// five zooms and the detach happens on the fifth.
        /// </summary>
        private void SourceCadReferencedPointCloud_OnRenderCompleted(ICADRenderable entity, CADHandlerCollection handlers)
        {
            if (srcRefZooms <= 0)
            {
                return;
            }
            cadCanvasUnified.LockRendering();
            cadCanvasUnified.CADControl.comandoZoomExtension();
            cadCanvasUnified.UnlockRendering();
            srcRefZooms--;
            if (srcRefZooms == 0)
            {
                entity.OnRenderCompleted -= SourceCadReferencedPointCloud_OnRenderCompleted;
            }
        }

        private void TargetCadReferencedPointCloud_OnRenderCompleted(ICADRenderable entity, CADHandlerCollection handlers)
        {
            if (trgRefZooms <= 0)
            {
                return;
            }
            cadCanvasUnified.LockRendering();
            cadCanvasUnified.CADControl.comandoZoomExtension();
            cadCanvasUnified.UnlockRendering();
            trgRefZooms--;
            if (trgRefZooms == 0)
            {
                entity.OnRenderCompleted -= TargetCadReferencedPointCloud_OnRenderCompleted;
            }
        }

        private void SourceCadPointCloud_OnRenderCompleted(ICADRenderable entity, CADHandlerCollection handlers)
        {
            if (srcZooms <= 0)
            {
                return;
            }
            cadCanvasSrc.LockRendering();
            cadCanvasSrc.CADControl.comandoZoomExtension();
            cadCanvasSrc.UnlockRendering();
            srcZooms--;
            // Because of the guard above, the counter is at least 1 before the decrement, so this
            // check is true only when it has just reached 0.
            if (srcZooms <= 0)
            {
                entity.OnRenderCompleted -= SourceCadPointCloud_OnRenderCompleted;
            }
        }

        private void TargetCadPointCloud_OnRenderCompleted(ICADRenderable entity, CADHandlerCollection handlers)
        {
            if (trgZooms <= 0)
            {
                return;
            }
            cadCanvasTrg.LockRendering();
            cadCanvasTrg.CADControl.comandoZoomExtension();
            cadCanvasTrg.UnlockRendering();
            trgZooms--;
            if (trgZooms <= 0)
            {
                entity.OnRenderCompleted -= TargetCadPointCloud_OnRenderCompleted;
            }
        }
    }
}
