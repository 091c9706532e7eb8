/*
 * Draws a polyline in 3D by turning each vertex into a world point and handing the flat coordinate
 * array to the canvas. A vertex goes through the optional PointCloudReference or is copied as it
 * is, then gets the current target transformation, then is converted to the canvas's local frame.
 * For the TOP plane, the second and third components are swapped in the array. When a
 * TransformationModel is supplied, the polyline follows its subject and calls the base Notify
 * whenever a different transformation arrives.
 */
using Wellemex.App.Editor.Models.Cad;
using Wellemex.Cad;
using System;
using Wellemex.App.Editor.PointCloudProfileAligner.Models;
using System.Reactive.Linq;

namespace Wellemex.App.Editor.PointCloudProfileAligner.Cad
{
    class CadReferencedPolyline : CadPolyline
    {
        /// <summary>
        /// Without a transformationModel, no subscription is made and _TargetTranformation stays
        /// null, so vertices are not transformed.
        /// </summary>
        public CadReferencedPolyline(Models.CUT_PLANE plane, PointCloudReference reference, TransformationModel transformationModel = null ) {

            _Plane = plane;
            _Reference = reference;

            if(transformationModel != null)
            {
                _TargetTranformation = transformationModel.TargetTransformation;

                var subscription = transformationModel.TargetTransformationSubject.Subscribe( transformation =>
                {
                    // A value that is equal to the held one by != is ignored, so repeated pushes
                    // of the same transformation do not trigger Notify.
                    if ( transformation != _TargetTranformation )
                    {
                        _TargetTranformation = transformation;
                        base.Notify("");
                    }
                });
                // Disposing on removal ends the subscription, so the subject no longer calls back
                // into a removed polyline.
                OnRemovedEvent += (s, e) => subscription.Dispose();
            }               

        }

        void TransformXYZ( ref double x, ref double y, ref double z)
        {
            _TargetTranformation?.Apply( ref x, ref y, ref z );
        }

        protected override void InternalRender(ICadCanvas Canvas)
        {
            // The array holds three slots per vertex. For example, 4 vertices give 12 doubles, and
            // vertex 2 uses indices 6 to 8.
            var points = new double[Vertices.Count * 3];

            for (int i = 0; i < Vertices.Count; i++)
            {
                var idx = i * 3;

                if (_Reference != null)
                {
                    if ( _Plane == Models.CUT_PLANE.TOP ) {
                        // For TOP, the reference's second output is written to slot idx+2 and its
                        // third output to slot idx+1, which swaps Y and Z in the array.
                        _Reference.GetRealCoordinates( Vertices[i].X, Vertices[i].Y, _Plane, out points[idx], out points[idx + 2], out points[idx + 1] );                        
                    } else {
                        _Reference.GetRealCoordinates( Vertices[i].X, Vertices[i].Y, _Plane, out points[idx], out points[idx + 1], out points[idx + 2] );
                    }                    

                }
                else
                {
                    if ( _Plane == Models.CUT_PLANE.TOP ) {
                        points[idx] = Vertices[i].X;
                        points[idx + 1] = Vertices[i].Z;
                        points[idx + 2] = Vertices[i].Y;
                    } else {
                        points[idx] = Vertices[i].X;
                        points[idx + 1] = Vertices[i].Y;
                        points[idx + 2] = Vertices[i].Z;
                    }                    
                }

                // For TOP, the swapped slots are passed back in swapped order, so the
                // transformation receives the components in the same order the reference or vertex
                // supplied them.
                if ( _Plane == Models.CUT_PLANE.TOP ) {
                    TransformXYZ( ref points[idx], ref points[idx + 2], ref points[idx + 1] );
                } else {
                    TransformXYZ( ref points[idx], ref points[idx + 1], ref points[idx + 2] );
                }                

                // This step runs after the transformation, so the transformation works in world
                // coordinates and only the final values are moved into the canvas frame.
                Canvas.CADCRS.FromWorldToLocal(ref points[idx], ref points[idx + 1], ref points[idx + 2]);
            }

            cadHandlers.Add(new CADHandler("Vertices", Canvas.CADControl.nuevaPolilinea3D(points)));
        }

        private Models.CUT_PLANE _Plane;
        private PointCloudReference _Reference;
        /// <summary>
        /// The subscription callback replaces this field; a null value leaves points unchanged.
        /// </summary>
        private Transformation3D _TargetTranformation;
    }
}
