/*
 * Lists the transformations held by the align service's TransformationModel, lets the user pick
 * one or use their average, and saves the chosen one. Model nodes are copied into a SourceList,
 * wrapped as TransformationViewModel items and bound on the dispatcher. Each list change updates
 * HasTransformations, reapplies the average if UseAverage is set, and selects the last item. Both
 * the selection and UseAverage write the model's TargetTransformation, and the average takes
 * precedence whenever UseAverage is true. The Set commands let the service create transformations,
 * which come back through the model's Nodes stream. Accept saves the model to its FilePath and
 * closes the main window.
 */
using System;
using System.Windows;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;

using DynamicData;
using DynamicData.Binding;

using Wellemex.App.Editor.Contracts;
using Wellemex.App.Editor.Controls.ViewModels.Cad;
using Wellemex.App.Editor.PointCloudProfileAligner.Models;
using Wellemex.App.Editor.PointCloudProfileAligner.Services;
using Wellemex.App.Editor.ViewModels;
using Wellemex.App.Translations;
using Wellemex.Cad;
using Wellemex.Cad.Contracts;
using Wellemex.Cad.Drawing;
using Wellemex.Cad.Math;
using Wellemex.Cad.Services.Common;
using Wellemex.Wpf.Controls.Contracts;

using ReactiveUI;
using ReactiveUI.Fody.Helpers;

using Splat;

namespace Wellemex.App.Editor.PointCloudProfileAligner.ViewModels
{
    public class TransformationsViewModel : ViewModelBase
    {
        /// <summary>
        /// Resolved once from the Splat locator in the static constructor and shared by every
        /// instance.
        /// </summary>
        private static readonly IPointCloudAlignService pointCloudAlignService;

        private TransformationModel transformationModel;

        private readonly bool readOnlyMode;

        /// <summary>
        /// Filled by the Bind call in the constructor. Because of the threshold of 25, a change set
        /// larger than that resets the collection instead of editing it item by item.
        /// </summary>
        public ReadOnlyObservableCollection<TransformationViewModel> TransformationsItemSource => _TransformationsItemSource;
        private readonly ReadOnlyObservableCollection<TransformationViewModel> _TransformationsItemSource;

        [Reactive]
        public TransformationViewModel SelectedTransformation { get; set; }

        [Reactive]
        public double AvgOffsetX { get; set; }

        [Reactive]
        public double AvgOffsetY { get; set; }

        [Reactive]
        public double AvgOffsetZ { get; set; }

        [Reactive]
        public double AvgRotationZ { get; set; }

        [Reactive]
        public bool UseAverage { get; set; }

        /// <summary>
        /// Only read by the canAccept condition.
        /// </summary>
        [Reactive]
        private bool HasTransformations { get; set; }

        [Reactive]
        public Visibility SetOffsetAndOrientationTransformationVisibility { get; set; }

        [ObservableAsProperty]
        private bool CurrentInCommand { get; }


        public ReactiveCommand<Unit, Unit> SetOffsetTransformationCommand { get; }

        public ReactiveCommand<Unit, Unit> SetOffsetAndOrientationTransformationCommand { get; }

        public ReactiveCommand<Unit, Unit> SetOffsetAndOrientationTransformationByEntityCommand { get; }

        public ReactiveCommand<Unit, Unit> AcceptCommand { get; }

        public ReactiveCommand<Unit, Unit> CancelCommand { get; }

        private readonly SourceList<Transformation3D> transformationsSource = new SourceList<Transformation3D>();

        static TransformationsViewModel()
        {
            pointCloudAlignService = Locator.Current.GetService<IPointCloudAlignService>();
        }

        public TransformationsViewModel()
        {
            transformationModel = pointCloudAlignService.Transformation;
            // Loads the current nodes before the other subscriptions exist, so the list already
            // holds data when selection handling is wired up.
            BindModelEvents(transformationModel);

            // When App.LockRotation is true, the offset-and-orientation button is hidden.
            SetOffsetAndOrientationTransformationVisibility = App.LockRotation
                ? Visibility.Collapsed
                : Visibility.Visible;

            this.Services.Cad.CurrentInCommand
                .ToPropertyEx(this, x => x.CurrentInCommand)
                .DisposeWith(Disposables);

            // A selection only drives the target while UseAverage is off. Clearing the selection
            // sets the target to null.
            this.WhenAnyValue(x => x.SelectedTransformation)
                .Subscribe(tr =>
                {
                    if (!UseAverage)
                    {
                        transformationModel.TargetTransformation = tr == null ? null : tr.SrcTransform;
                    }
                })
                .DisposeWith(Disposables);

            // Turning UseAverage on swaps in the average. Turning it off falls back to the
            // selected transformation, or to null if nothing is selected.
            this.WhenAnyValue(x => x.UseAverage)
                .Subscribe(avg =>
                {
                    if (avg)
                    {
                        transformationModel.TargetTransformation = transformationModel.GetAvgTransformation();
                    }
                    else
                    {
                        transformationModel.TargetTransformation = SelectedTransformation == null ? null : SelectedTransformation.SrcTransform;
                    }
                });

            // Escape clears the selection and Delete calls Discard on the selected item. Both keys
            // are ignored while a CAD command is running.
            this.Services.Keyboard.KeyPressed
                .Subscribe(key =>
                {
                    if (CurrentInCommand)
                        return;

                    switch (key)
                    {
                        case VirtualKeys.VK_ESCAPE:
                            {
                                SelectedTransformation = null;
                                break;
                            }

                        case VirtualKeys.VK_DELETE:
                            {
                                SelectedTransformation?.Discard();
                                break;
                            }
                    }
                })
                .DisposeWith(Disposables);


            // The steps run in order. HasTransformations is updated first so canAccept sees the
            // new count. Selection runs last, so after every rebuild the last item is selected; an
            // empty list gives null. That selection also sets the target through the
            // SelectedTransformation subscription unless UseAverage is on.
            transformationsSource
                .Connect()
                .Transform(tr => new TransformationViewModel(tr))
                .ObserveOnDispatcher()
                .Bind(out _TransformationsItemSource, 25)
                .Do(x =>
                {
                    HasTransformations = _TransformationsItemSource.Any();
                }
                )
                .Do(x =>
                {
                    if (UseAverage)
                        transformationModel.TargetTransformation = transformationModel.GetAvgTransformation();
                }
                )
                .Do(x =>
                {
                    SelectedTransformation = TransformationsItemSource.LastOrDefault();
                }
                )
                .Subscribe()
                .DisposeWith(Disposables);

            // Each Set command returns immediately. Any transformation the service produces
            // arrives later through the model's Nodes stream.
            SetOffsetTransformationCommand = ReactiveCommand.CreateFromObservable(() =>
            {
                pointCloudAlignService.SetOffsetTransformation();

                return Observable.Return(Unit.Default);
            });

            SetOffsetAndOrientationTransformationCommand = ReactiveCommand.CreateFromObservable(() =>
            {
                pointCloudAlignService.SetOffsetTransformationAndOrientation();

                return Observable.Return(Unit.Default);
            });

            SetOffsetAndOrientationTransformationByEntityCommand = ReactiveCommand.CreateFromObservable(() =>
            {
                pointCloudAlignService.SetOffsetTransformationAndOrientationByEntity();

                return Observable.Return(Unit.Default);
            });

            // Accept is enabled only if at least one transformation exists and either an item is
            // selected or UseAverage is on. For example, with a non-empty list, no selection and
            // UseAverage off, it stays disabled.
            var canAccept = this.WhenAny(x => x.SelectedTransformation,
                                       x => x.UseAverage,
                                       x => x.HasTransformations,
                                       (tr, avg, hasTransformations) =>
                                       {
                                           return HasTransformations && (tr.Value != null || avg.Value);
                                       });

            AcceptCommand = ReactiveCommand.Create(() =>
            {
                if (UseAverage)
                {
                    // The target is written again right before saving, so the saved file reflects
                    // the current choice.
                    pointCloudAlignService.Transformation.TargetTransformation = pointCloudAlignService.Transformation.GetAvgTransformation();
                }
                else
                {
                    pointCloudAlignService.Transformation.TargetTransformation = SelectedTransformation.SrcTransform;
                }

                // Saves to the model's own FilePath and then closes the main window.
                pointCloudAlignService.Transformation.Save(pointCloudAlignService.Transformation.FilePath);

                Application.Current.MainWindow.Close();
            }, canAccept);

            CancelCommand = ReactiveCommand.Create(() =>
            {
                Application.Current.MainWindow.Close();
            });
        }


        /// <summary>
        /// Handles the nodes present now, then every later emission of Nodes, through the same
        /// handler.
        /// </summary>
        private void BindModelEvents(TransformationModel model)
        {
            OnModelNodesChanged(model.GetNodes());

            model
                .Nodes
                .Subscribe(OnModelNodesChanged)
                .DisposeWith(Disposables);
        }

        /// <summary>
        /// Rebuilds the whole list on every change instead of diffing it. This rebuild is why the
        /// pipeline ends up selecting the last node each time.
        /// </summary>
        private void OnModelNodesChanged(System.Collections.Generic.IEnumerable<INativeNode> nodes)
        {
            transformationsSource.Clear();

            if (nodes.Any())
            {
                transformationsSource.AddRange((IEnumerable<Transformation3D>)nodes);
            }

            // Shows the average's values. RotationZ goes through radsToCent and is negated, so a
            // value of 0.5 becomes -radsToCent(0.5). With no average, all four values reset to 0.
            var avgTrans = transformationModel.GetAvgTransformation();
            if (avgTrans != null)
            {
                AvgOffsetX = avgTrans.OffsetX;
                AvgOffsetY = avgTrans.OffsetY;
                AvgOffsetZ = avgTrans.OffsetZ;
                AvgRotationZ = -1.0 * AngleConversions.radsToCent(avgTrans.RotationZ);
            }
            else
            {
                AvgOffsetX = 0;
                AvgOffsetY = 0;
                AvgOffsetZ = 0;
                AvgRotationZ = 0;
            }
        }
    }
}
