/*
 * Shows one Transformation3D as read-only numbers and offers a command that removes that
 * transformation from the alignment service's TransformationModel. The constructor copies all
 * values once, so later changes to the Transformation3D are not reflected in the properties.
 * Discard finds the node by GetIndex and removes it only when it is found.
 */
using Wellemex.App.Editor.PointCloudProfileAligner.Models;
using Wellemex.App.Editor.PointCloudProfileAligner.Services;
using Wellemex.App.Editor.ViewModels;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace Wellemex.App.Editor.PointCloudProfileAligner.ViewModels
{
    public class TransformationViewModel : ViewModelBase
    {
        private static readonly IPointCloudAlignService pointCloudAlignService = Locator.Current.GetService<IPointCloudAlignService>();

        /// <summary>
        /// Kept so that Discard can find this exact transformation in the model.
        /// </summary>
        public Transformation3D SrcTransform { get; private set; }

        [Reactive]
        public double OriginX { get; private set; }
        [Reactive]
        public double OriginY { get; private set; }
        [Reactive]
        public double OriginZ { get; private set; }
        [Reactive]
        public double TargetX { get; private set; }
        [Reactive]
        public double TargetY { get; private set; }
        [Reactive]
        public double TargetZ { get; private set; }
        [Reactive]
        public double OffsetX { get; private set; }
        [Reactive]
        public double OffsetY { get; private set; }
        [Reactive]
        public double OffsetZ { get; private set; }
        [Reactive]
        public double RotationZ { get; private set; }

        public ReactiveCommand<Unit, Unit> DiscardTransformCommand { get; }

        public TransformationViewModel(Transformation3D transformation3D)
        {
            // SetValues reads the argument before SrcTransform is set, so a null transformation
            // throws here.
            SetValues(transformation3D);
            SrcTransform = transformation3D; 

            // Discard runs synchronously inside the observable factory, and the command then emits
            // a single Unit and completes.
            DiscardTransformCommand = ReactiveCommand.CreateFromObservable(() =>
            {
                Discard();
                return Observable.Return(Unit.Default);
            });
        }

        /// <summary>
        /// Discards a transformation
        /// </summary>
        public void Discard()
        {
            if (SrcTransform != null)
            {
                var index = pointCloudAlignService.Transformation.GetIndex(SrcTransform);
                // GetIndex returns -1 when the transformation is no longer in the model, for
                // example after an earlier discard, and in that case nothing is removed.
                if (index != -1)
                {
                    pointCloudAlignService.Transformation.RemoveNode(index, true, false);
                }
            }
        }

        /// <summary>
        /// Sets values in a OFF_TRANSFORM form
        /// </summary>
        /// <param name="transform"></param>
        private void SetValues(Transformation3D transform)
        {
            // The origin, target and offset values are copied as they stand, with no unit
            // conversion.
            OriginX = transform.OriginX;
            OriginY = transform.OriginY;
            OriginZ = transform.OriginZ;

            TargetX = transform.TargetX;
            TargetY = transform.TargetY;
            TargetZ = transform.TargetZ;

            OffsetX = transform.OffsetX;
            OffsetY = transform.OffsetY;
            OffsetZ = transform.OffsetZ;
            // Su valor en el modelo no está en Grados Centesimales
            RotationZ = -1 * AngleConversions.radsToCent(transform.RotationZ);
        }
    }
}
