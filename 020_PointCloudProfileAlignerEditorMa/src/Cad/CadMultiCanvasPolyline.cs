/*
 * Mirrors a polyline drawn by the user between the unified canvas and the source or target canvas.
 * A profile line on the reference or source layer then exists both in world coordinates and in the
 * local coordinates of its point cloud reference. Lines on any other layer are only added to the
 * canvas they were drawn on. Each mirrored pair is tied together so that removing either one
 * removes the other. Both methods read the shared transformation model obtained once from the
 * alignment service.
 */
using System.Linq;
using Wellemex.App.Editor.Models.Cad;
using Wellemex.App.Editor.PointCloudProfileAligner.Models;
using Wellemex.App.Editor.PointCloudProfileAligner.Services;
using Wellemex.Cad;
using Wellemex.Cad.Wpf.Elements;
using System.Reactive;
using ReactiveUI;
using System.ComponentModel;
using Wellemex.App.Extensions;
using Wellemex.Wrappers.Alignments;
using Splat;
using static Wellemex.App.Editor.Contracts.EditorSideEffects;
using Wellemex.App.Editor.PointCloudProfileAligner.TransformUtils;
namespace Wellemex.App.Editor.PointCloudProfileAligner.Cad
{
    internal static class CadMultiCanvasPolyline
    {
        /// <summary>
        /// Resolved through the Splat locator when the class is first used. The model is read from
        /// it at that moment and kept for the class's lifetime, so later calls use that same model
        /// instance.
        /// </summary>
        private static readonly IPointCloudAlignService pointCloudAlignService = Locator.Current.GetService<IPointCloudAlignService>();
        private static TransformationModel transformationModel = pointCloudAlignService.Transformation;

        /// <summary>
        /// Takes a world point back to identity orientation by applying the inverse of the model's
        /// current target transformation. With no target transformation the point is left
        /// unchanged.
        /// </summary>
        private static void UndoTransformXYZ(ref double x, ref double y, ref double z)
        {
            var TargetTransform = transformationModel.TargetTransformation;
            //To identity orientation
            TargetTransform?.ApplyInverse(ref x, ref y, ref z);
        }

        /// <summary>
        /// Called after a polyline has been drawn, before it is in any canvas, and decides where
        /// the original and its twin go. On the unified canvas, the drawn world vertices become a
        /// referenced polyline there, and a local (u, v, 0) copy goes to the source or target
        /// canvas. On a source or target canvas, the drawn local vertices are copied into a
        /// referenced polyline on the unified canvas.
        /// </summary>
        public static void CreatePolylinesAndBindLifeCycle(ICadCanvas canvas, CadPolyline pol, string layer)
        {
            CadReferencedPolyline newEntity = null;
            if (canvas == EditorCanvasRegistry.UnifiedCanvas)
            {
                ICadCanvas srcCanvas = null;
                PointCloudReference srcReference = null;
                if (layer == Constants.ReferenceLayerName)
                {
                    // The reference-layer twin is built with neither a point cloud reference nor
                    // the transformation model, and its local copy goes to the target canvas.
                    newEntity = new CadReferencedPolyline(transformationModel.CutPlane, null, null);
                    newEntity.Layer = pol.Layer;
                    srcReference = transformationModel.TrgReference;
                    srcCanvas = EditorCanvasRegistry.TrgCanvas;
                }
                else if (layer == Constants.SourceLayerName)
                {
                    // The source-layer twin receives the transformation model, and its vertices
                    // are stored after the target transformation has been undone.
                    newEntity = new CadReferencedPolyline(transformationModel.CutPlane, null, transformationModel);
                    srcReference = transformationModel.SrcReference;
                    srcCanvas = EditorCanvasRegistry.SrcCanvas;
                }
                else
                {
                    // Any other layer needs no twin. The drawn polyline is kept on the unified
                    // canvas as it is, and the method ends without binding anything.
                    canvas.Entities.Add(pol);
                }
                if (newEntity != null)
                {

                    var localPolyline = new CadPolyline();
                    newEntity.Layer = pol.Layer;
                    foreach (var v in pol.Vertices)
                    {
                        double x = v.X;
                        double y = v.Y;
                        double z = v.Z;
                        //Real World Point X Y Z
                        //Y and Z Exchange for top plane
                        if (transformationModel.CutPlane == CUT_PLANE.TOP)
                        {
                            // For example, a drawn (10, 5, 2) is handled from here on as (10, 2,
                            // 5).
                            var t1 = z;
                            var t2 = y;
                            y = t1;
                            z = t2;
                        }

                        //Apply inverse Transform
                        if (layer == Constants.SourceLayerName)
                        {
                            // Only source-layer vertices are undone, so both the stored vertex and
                            // its local u, v refer to the untransformed source cloud. Target-layer
                            // vertices are used as drawn.
                            UndoTransformXYZ(ref x, ref y, ref z);
                        }

                        newEntity.Vertices.Add(new CadPolyline.PolylineVertex() { X = x, Y = y, Z = z });
                        // The same world point is projected into the reference's local frame. The
                        // local copy keeps u as X and v as Y, with Z fixed at 0.
                        srcReference.GetLocalCoordinates(x, y, z, transformationModel.CutPlane, out var u, out var v0);
                        localPolyline.Vertices.Add(new CadPolyline.PolylineVertex() { X = u, Y = v0, Z = 0 });

                    }

                    canvas.Entities.Add(newEntity);
                    // The local copy goes on a layer of the same name in the source or target
                    // canvas, created there if it does not exist yet.
                    var referencelayer = srcCanvas.GetLayer(layer) ?? srcCanvas.NewLayer(layer);
                    localPolyline.Layer = referencelayer.Reference;
                    srcCanvas.Entities.Add(localPolyline);
                    BindLifeCycle(localPolyline, newEntity, srcCanvas, canvas);
                    return;


                }
            }
            else
            {
                // Lines on other layers stay only on the canvas they were drawn on.
                if (layer != Constants.SourceLayerName && layer != Constants.ReferenceLayerName)
                {
                    canvas.Entities.Add(pol);
                    return;
                }
                CADLayer newLayer = null;
                // Any canvas other than the source canvas is treated as the target canvas.
                if (canvas == EditorCanvasRegistry.SrcCanvas)
                {

                    newEntity = new CadReferencedPolyline(transformationModel.CutPlane, transformationModel.SrcReference, transformationModel);
                    newLayer = EditorCanvasRegistry.UnifiedCanvas.GetLayer(Constants.SourceLayerName);

                }
                else
                {
                    newEntity = new CadReferencedPolyline(transformationModel.CutPlane, transformationModel.TrgReference, null);
                    newLayer = EditorCanvasRegistry.UnifiedCanvas.GetLayer(Constants.ReferenceLayerName);
                }
                // Vertices are copied unchanged as local coordinates. The referenced polyline is
                // given the matching point cloud reference instead of converted values.
                foreach (var v in pol.Vertices)
                {
                    double x = v.X;
                    double y = v.Y;
                    double z = v.Z;
                    newEntity.Vertices.Add(new CadPolyline.PolylineVertex() { X = x, Y = y, Z = z });
                }
                // If the unified canvas has no layer of that name, the twin keeps its default
                // layer.
                if (newLayer != null) newEntity.Layer = newLayer.Reference;
                EditorCanvasRegistry.UnifiedCanvas.Entities.Add(newEntity);
                //Paint only affected Entity
                EditorCanvasRegistry.UnifiedCanvas.ForceRedisplay(false);

                // The original is added only after its twin is already on the unified canvas; then
                // the two are bound.
                canvas.Entities.Add(pol);
                BindLifeCycle(pol, newEntity, canvas, EditorCanvasRegistry.UnifiedCanvas);

            }
        }
        /// <summary>
        /// Each polyline removes its twin from the other canvas when it is removed. The twin is
        /// found by reference. If it is no longer in that canvas nothing is done, so a twin that is
        /// already gone is not removed or redrawn again.
        /// </summary>
        private static void BindLifeCycle(CadPolyline pol, CadPolyline unifiedPol, ICadCanvas nonUnifiedCanvas, ICadCanvas unifiedCanvas)
        {
            pol.OnRemovedEvent += (s, e) =>
            {
                var redPol = unifiedCanvas.Entities.FirstOrDefault((ent) => ent == unifiedPol);
                if (redPol != null)
                {
                    unifiedCanvas.Entities.Remove(redPol);
                    unifiedCanvas.ForceRedisplay(false);
                }
            };
            unifiedPol.OnRemovedEvent += (s, e) =>
            {
                var redPol = nonUnifiedCanvas.Entities.FirstOrDefault((ent) => ent == pol);
                if (redPol != null)
                {
                    nonUnifiedCanvas.Entities.Remove(redPol);
                    nonUnifiedCanvas.ForceRedisplay(false);
                }
            };
        }
    }
}
