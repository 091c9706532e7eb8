/*
 * Provides menu commands that start polyline drawing on the current CAD canvas, optionally after
 * switching to a source or reference drawing layer. The current canvas comes from the CAD
 * service's canvas stream. A target canvas is resolved from TargetCanvasID in two ways: by lookup
 * when the ID changes, and by matching when the current canvas changes. The target canvas decides
 * which of the two layer-specific menu entries is visible, and every change to it raises
 * notifications for both visibility properties.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows;

using Wellemex.App.Editor.PointCloudProfileAligner.Cad;
using Wellemex.App.Editor.PointCloudProfileAligner.Commands;
using Wellemex.App.Editor.PointCloudProfileAligner.Db;
using Wellemex.App.Editor.PointCloudProfileAligner.Models;
using Wellemex.App.Editor.PointCloudProfileAligner.Services;
using Wellemex.App.Editor.ViewModels;
using Wellemex.App.Translations;
using Wellemex.Cad;
using Wellemex.Wpf.Controls.Services;

using ReactiveUI;
using ReactiveUI.Fody.Helpers;

using Splat;

namespace Wellemex.App.Editor.PointCloudProfileAligner.ViewModels
{
    public class MenuViewModel : ViewModelBase
    {
        private readonly ICadCanvas activeCanvas;

        /// <summary>
        /// A value of -1 means no target. Values of 0 or more are cast to uint and looked up as
        /// canvas IDs.
        /// </summary>
        [Reactive]
        public int TargetCanvasID { get; set; }

        [Reactive]
        ICadCanvas TargetCanvas { get; set; }

        private TransformationModel Transformation { get; set; }

        [ObservableAsProperty]
        private ICadCanvas Canvas { get; }

        /// <summary>
        /// Collapsed when there is no target or the target is the registry's target canvas, so this
        /// entry only shows for a different canvas such as the source one.
        /// </summary>
        public Visibility DrawPolylineInSourceVisibility
        {
            get
            {
                if (TargetCanvas == null || TargetCanvas == EditorCanvasRegistry.TrgCanvas)
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }

        }

        public Visibility DrawPolylineInTargetVisibility
        {
            get
            {
                if (TargetCanvas == null || TargetCanvas == EditorCanvasRegistry.SrcCanvas)
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }

        }

        public ReactiveCommand<Unit, Unit> DrawPolylineCommand { get; }

        public ReactiveCommand<Unit, Unit> DrawPolylineInSourceCommand { get; }

        public ReactiveCommand<Unit, Unit> DrawPolylineInTargetCommand { get; }


        public MenuViewModel()
        {
            // Set before the subscriptions below, so the first TargetCanvasID emission is -1 and
            // TargetCanvas starts out null.
            TargetCanvasID = -1;

            // Canvas mirrors the service's current canvas, and all three commands draw on it.
            this.Services.Cad.Canvas.Current.ToPropertyEx(this, x => x.Canvas);

            Services.Model.Models
                .Subscribe(models =>
                {
                    Transformation = models.FirstOrDefault(m => m is TransformationModel) as TransformationModel;
                });

            // Picks the target up from the current-canvas stream when a canvas whose ID equals
            // TargetCanvasID becomes current. This works independently of the FindCanvas lookup
            // below.
            this.WhenAnyValue(x => x.Canvas)
                .Where(canvas => canvas != null)
                .Subscribe(canvas =>
                {
                    if (TargetCanvasID > -1 && (int)canvas.ID == TargetCanvasID)
                        TargetCanvas = canvas;
                });

            this.WhenAnyValue(x => x.TargetCanvasID)
                .Subscribe(id =>
                {
                    if (id >= 0)
                    {
                        TargetCanvas = Services.Cad.Canvas.FindCanvas((uint)id);
                    }
                    else
                    {
                        TargetCanvas = null;
                    }
                });

            // The visibility getters have no backing notification of their own, so the view only
            // re-reads them when these events are raised.
            this.WhenAnyValue(x => x.TargetCanvas)
            .Subscribe(_ =>
            {
                this.RaisePropertyChanged(nameof(DrawPolylineInSourceVisibility));
                this.RaisePropertyChanged(nameof(DrawPolylineInTargetVisibility));
            });

            DrawPolylineCommand = ReactiveCommand.CreateFromObservable(() =>
           {
               EditorCommands.DrawPolyline(Canvas);

               return Observable.Return(Unit.Default);
           });

            // The command completes at once. Drawing starts on the dispatcher only after
            // SetCurrentLayer emits, so the polyline is drawn on the source layer.
            DrawPolylineInSourceCommand = ReactiveCommand.CreateFromObservable(() =>
            {
                Services.Cad.SetCurrentLayer(EditorLayers.SRC_DRAWING_LAYER)
                   .ObserveOnDispatcher()
                   .Subscribe(_ =>
                   {
                       EditorCommands.DrawPolyline(Canvas);
                   });

                return Observable.Return(Unit.Default);
            });

            DrawPolylineInTargetCommand = ReactiveCommand.CreateFromObservable(() =>
            {
                Services.Cad.SetCurrentLayer(EditorLayers.REF_DRAWING_LAYER)
                   .ObserveOnDispatcher()
                   .Subscribe(_ =>
                   {
                       EditorCommands.DrawPolyline(Canvas);
                   });

                return Observable.Return(Unit.Default);
            });
        }
    }
}
