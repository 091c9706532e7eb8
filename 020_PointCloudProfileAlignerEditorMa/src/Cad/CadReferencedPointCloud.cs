/*
 * Draws a point cloud whose points are stored as profile-local pairs. Each pair is turned into
 * real-world coordinates through a point cloud reference, optionally re-oriented with the target
 * transformation, then scaled by the display's vertical and Z factors. When built with a
 * transformation model, the cloud follows that model's target transformation. It raises a change
 * notification each time a different transformation arrives.
 */
using System;
using System.ComponentModel;
using Wellemex.App.Editor.PointCloudProfileAligner.Models;
using Wellemex.App.Editor.PointCloudProfileAligner.TransformUtils;
using Wellemex.Cad;

namespace Wellemex.App.Editor.PointCloudProfileAligner.Cad
{
    internal class CadReferencedPointCloud : CadPointCloud
    {
        private CUT_PLANE _Plane;
        private PointCloudReference _Reference;
        /// <summary>
        /// Null when no model was given, in which case points are rendered without re-orientation.
        /// </summary>
        Transformation3D _TargetTransform;

        public CadReferencedPointCloud(CUT_PLANE plane, PointCloudReference reference, TransformationModel transformationModel = null) : base()
        {
            _Plane = plane;
            _Reference = reference;
            if (transformationModel != null)
            {
                _TargetTransform = transformationModel.TargetTransformation;
                transformationModel.TargetTransformationSubject.Subscribe((transformation) =>
                {

                    // Compares by reference, so publishing the same transformation object again
                    // causes no notification.
                    if (transformation != _TargetTransform)
                    {
                        _TargetTransform = transformation;
                        Notify("");
                    }
                });
            }
        }
        private void TransformXYZ(ref double x, ref double y, ref double z)
        {

            //Apply Orientation Transform
            _TargetTransform?.Apply(ref x, ref y, ref z);

        }
        protected override void InternalRender(ICadCanvas Canvas)
        {
            // The output keeps the layout of the stored buffer: one x, y, z triplet per point.
            double[] realCoordinates = new double[_Points.Length];
            // Only the first two values of each stored triplet are read, as u and v. v is divided
            // by the vertical factor to remove the exaggeration in the stored value; for example,
            // a stored 8 with factor 2 is converted as 4.
            for (int i = 0; i < _Points.Length; i += 3)
            {

                if (_Plane == CUT_PLANE.TOP)
                {
                    // For the top plane, the real Y is written to the third slot and the real Z to
                    // the second. The transformation is handed the slots in real x, y, z order, so
                    // afterwards the second slot holds height.
                    _Reference.GetRealCoordinates(_Points[i], _Points[i + 1] / _currentVerticalFactor, _Plane, out realCoordinates[i], out realCoordinates[i + 2], out realCoordinates[i + 1]);
                    TransformXYZ(ref realCoordinates[i], ref realCoordinates[i + 2], ref realCoordinates[i + 1]);

                }
                else
                {
                    _Reference.GetRealCoordinates(_Points[i], _Points[i + 1] / _currentVerticalFactor, _Plane, out realCoordinates[i], out realCoordinates[i + 1], out realCoordinates[i + 2]);
                    TransformXYZ(ref realCoordinates[i], ref realCoordinates[i + 1], ref realCoordinates[i + 2]);
                }
                // The vertical factor is reapplied to the second slot and the Z scale to the
                // third, after conversion and transformation.
                realCoordinates[i + 1] *= _currentVerticalFactor;
                realCoordinates[i + 2] *= _currentZScale;
            }

            RenderPointCloud(Canvas, realCoordinates, _Colors);
        }
    }
}
