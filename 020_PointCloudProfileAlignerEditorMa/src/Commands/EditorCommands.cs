/*
 * Runs the interactive commands that add alignment nodes to the transformation model and that draw
 * profile polylines. Each alignment command comes in two forms. One picks on the separate source
 * and target canvases and builds a 2D transformation from their local coordinates. The other picks
 * everything on the unified canvas in world coordinates and builds a 3D transformation directly.
 * Picks happen in sequence, each preceded by making its canvas current and followed by releasing
 * the mouse; a failed or cancelled pick returns false and adds no node.
 */
using System;
using System.Linq;
using Wellemex.App.Editor.PointCloudProfileAligner.TransformUtils;
using Wellemex.App.Editor.Contracts;
using Wellemex.App.Editor.Extensions;
using Wellemex.App.Editor.Models.Cad;
using Wellemex.App.Editor.PointCloudProfileAligner.Cad;
using Wellemex.App.Editor.PointCloudProfileAligner.Models;
using Wellemex.App.Editor.PointCloudProfileAligner.Services;
using Wellemex.App.Translations;
using Wellemex.Cad;
using Splat;

namespace Wellemex.App.Editor.PointCloudProfileAligner.Commands
{
    internal static class EditorCommands
    {
        /// <summary>
        /// Resolved once through the Splat locator and used to switch the current canvas and to
        /// read the current layer.
        /// </summary>
        private static readonly ICadService cadService = Locator.Current.GetService<ICadService>();
        #region Offset transformation (no Orientations)
        /// <summary>
        /// Offset only: one origin pick on the source canvas and one target pick on the target
        /// canvas.
        /// </summary>
        public static bool SetOffsetTransformation(ICadCanvas SrcCanvas, ICadCanvas TrgCanvas, TransformationModel model)
        {
            //Cancel any active command
            if (SrcCanvas.InInteractiveCommand) SrcCanvas.CADControl.cancelaComando();
            if (TrgCanvas.InInteractiveCommand) TrgCanvas.CADControl.cancelaComando();

            // The source canvas must be current before its prompt is shown. The target canvas is
            // made current only after the origin has been captured.
            cadService.Canvas.SetCurrentSync(SrcCanvas.ID);
            var t2d = new Transformation2D();
            double x = 0;
            double y = 0;
            double z = 0;
            //Capture coordinates of first 2D Point
            if (!SrcCanvas.CADControl.getPunto(TranslationSource.Instance["SetOrigin"], ref x, ref y, ref z))
            {
                return false;
            }
            // Picked points are converted from the canvas's local frame to world coordinates
            // before use.
            SrcCanvas.CADCRS.FromLocalToWorld(ref x, ref y, ref z);

            //Remove line draw
            SrcCanvas.CADDisplay.ratonArriba(0, 0, 0);
            // The end is set equal to the origin, and the target end equal to the target, so
            // neither pair defines a direction. For example, an origin picked at (5, 3) is stored
            // both as OriginX/OriginY and as EndX/EndY.
            t2d.OriginX = x;
            t2d.OriginY = y;
            t2d.EndX = x;
            t2d.EndY = y;
            cadService.Canvas.SetCurrentSync(TrgCanvas.ID);

            //Capture coordinates of second3D Point
            if (!TrgCanvas.CADControl.getPunto(TranslationSource.Instance["SetTarget"], ref x, ref y, ref z))
            {
                return false;
            }
            TrgCanvas.CADCRS.FromLocalToWorld(ref x, ref y, ref z);


            //Remove line draw
            TrgCanvas.CADDisplay.ratonArriba(0, 0, 0);

            t2d.TargetX = x;
            t2d.TargetY = y;
            t2d.TargetEndX = x;
            t2d.TargetEndY = y;

            // The node is handed to the model with its current node count as the position
            // argument.
            _ = model.AddNode(model.ToTransfrom3D(t2d), model.Count);

            return true;
        }

        /// <summary>
        /// Unified-canvas form: both points are picked on the same canvas in world coordinates,
        /// origin first, then target.
        /// </summary>
        public static bool SetOffsetTransformation(ICadCanvas UnifiedCanvas, TransformationModel model)
        {
            //Cancel any active command
            if (UnifiedCanvas.InInteractiveCommand) UnifiedCanvas.CADControl.cancelaComando();
            // Read before the picks; it is used afterwards to take the origin back to identity
            // orientation.
            var TargetTransform = model.TargetTransformation;
            cadService.Canvas.SetCurrentSync(UnifiedCanvas.ID);
            double x = 0;
            double y = 0;
            double z = 0;
            //Capture coordinates of first 2D Point
            if (!UnifiedCanvas.CADControl.getPunto(TranslationSource.Instance["SetOrigin"], ref x, ref y, ref z))
            {
                return false;
            }
            //Remove line draw
            UnifiedCanvas.CADCRS.FromLocalToWorld(ref x, ref y, ref z);
            UnifiedCanvas.CADDisplay.ratonArriba(0, 0, 0);
            double x2 = 0;
            double y2 = 0;
            double z2 = 0;

            //Capture coordinates of second2D Point
            if (!UnifiedCanvas.CADControl.getPunto(TranslationSource.Instance["SetTarget"], ref x2, ref y2, ref z2))
            {
                return false;
            }

            UnifiedCanvas.CADCRS.FromLocalToWorld(ref x2, ref y2, ref z2);

            //Remove line draw
            UnifiedCanvas.CADDisplay.ratonArriba(0, 0, 0);

            // For the top plane, Y and Z of both points are exchanged, so (4, 9, 1) becomes (4, 1,
            // 9). Other planes drop Z instead.
            if (model.CutPlane == CUT_PLANE.TOP)
            {
                //Cross PointCloud
                var t = z;
                var t2 = y;
                y = t;
                z = t2;
                t = z2;
                t2 = y2;
                y2 = t;
                z2 = t2;
            }
            else
            {
                z2 = z = 0;
            }
            //To identity orientation
            TargetTransform?.ApplyInverse(ref x, ref y, ref z);

            // Only the origin has been taken back by the inverse target transformation; the target
            // point is used as picked. Each point is passed twice, as the start and end of its
            // pair, so the node carries no direction.
            _ = model.AddNode(new Transformation3D(model.CutPlane, x, y, z, x, y, z, x2, y2, z2, x2, y2, z2), model.Count);

            return true;
        }
        #endregion

        #region Offset and orientation transformation
        /// <summary>
        /// Offset with orientation: two picks on the source canvas define the origin direction, and
        /// two on the target canvas define the target direction.
        /// </summary>
        public static bool SetOffsetAndOrientationTransformation(ICadCanvas SrcCanvas, ICadCanvas TrgCanvas, TransformationModel model)
        {

            //Cancel any active command
            if (SrcCanvas.InInteractiveCommand) SrcCanvas.CADControl.cancelaComando();
            if (TrgCanvas.InInteractiveCommand) TrgCanvas.CADControl.cancelaComando();

            cadService.Canvas.SetCurrentSync(SrcCanvas.ID);
            var t2d = new Transformation2D();
            double x = 0;
            double y = 0;
            double z = 0;
            //Capture coordinates of first 2D Point
            if (!SrcCanvas.CADControl.getPunto(TranslationSource.Instance["SetOrigin"], ref x, ref y, ref z))
            {
                return false;
            };
            SrcCanvas.CADCRS.FromLocalToWorld(ref x, ref y, ref z);
            // Only X and Y of each pick are kept; Z is dropped in this two-canvas form.
            t2d.OriginX = x;
            t2d.OriginY = y;

            //Remove line draw
            SrcCanvas.CADDisplay.ratonArriba(0, 0, 0);

            //Capture coordinates of second 2D Point
            if (!SrcCanvas.CADControl.getPunto(TranslationSource.Instance["SetOriginSecondOrientation"], ref x, ref y, ref z))
            {
                return false;
            }
            SrcCanvas.CADCRS.FromLocalToWorld(ref x, ref y, ref z);
            t2d.EndX = x;
            t2d.EndY = y;

            //Remove line draw
            SrcCanvas.CADDisplay.ratonArriba(0, 0, 0);


            // The target canvas becomes current only after both source picks have succeeded.
            cadService.Canvas.SetCurrentSync(TrgCanvas.ID);

            //Capture coordinates of first 3D Point
            if (!TrgCanvas.CADControl.getPunto(TranslationSource.Instance["SetTarget"], ref x, ref y, ref z))
            {
                return false;
            }

            TrgCanvas.CADCRS.FromLocalToWorld(ref x, ref y, ref z);
            t2d.TargetX = x;
            t2d.TargetY = y;

            //Remove line draw
            TrgCanvas.CADDisplay.ratonArriba(0, 0, 0);
            //Capture coordinates of second3D Point
            if (!TrgCanvas.CADControl.getPunto(TranslationSource.Instance["SetTargetSecondOrientation"], ref x, ref y, ref z))
            {
                return false;
            }

            TrgCanvas.CADCRS.FromLocalToWorld(ref x, ref y, ref z);
            t2d.TargetEndX = x;
            t2d.TargetEndY = y;
            //Remove line draw
            TrgCanvas.CADDisplay.ratonArriba(0, 0, 0);
            // Conversion to a 3D node is left to the model, so this form never uses the current
            // target transformation.
            _ = model.AddNode(model.ToTransfrom3D(t2d), model.Count);

            return true;
        }

        /// <summary>
        /// Unified-canvas form of the oriented command: four picks on one canvas, in the order
        /// origin, origin direction, target, target direction.
        /// </summary>
        public static bool SetOffsetAndOrientationTransformation(ICadCanvas UnifiedCanvas, TransformationModel model)
        {
            //Cancel any active command
            if (UnifiedCanvas.InInteractiveCommand) UnifiedCanvas.CADControl.cancelaComando();

            var TargetTransform = model.TargetTransformation;
            cadService.Canvas.SetCurrentSync(UnifiedCanvas.ID);

            double x = 0;
            double y = 0;
            double z = 0;
            //Capture coordinates of first 2D Point
            if (!UnifiedCanvas.CADControl.getPunto(TranslationSource.Instance["SetOrigin"], ref x, ref y, ref z))
            {
                return false;
            }

            //Remove line draw
            UnifiedCanvas.CADCRS.FromLocalToWorld(ref x, ref y, ref z);
            UnifiedCanvas.CADDisplay.ratonArriba(0, 0, 0);

            double x2 = 0;
            double y2 = 0;
            double z2 = 0;
            //Capture coordinates of second 2D Point
            if (!UnifiedCanvas.CADControl.getPunto(TranslationSource.Instance["SetOriginSecondOrientation"], ref x2, ref y2, ref z2))
            {
                return false;
            }

            //Remove line draw
            UnifiedCanvas.CADCRS.FromLocalToWorld(ref x2, ref y2, ref z2);
            UnifiedCanvas.CADDisplay.ratonArriba(0, 0, 0);

            double x3 = 0;
            double y3 = 0;
            double z3 = 0;
            //Capture coordinates of first 2D Point
            if (!UnifiedCanvas.CADControl.getPunto(TranslationSource.Instance["SetTarget"], ref x3, ref y3, ref z3))
            {
                return false;
            }
            //Remove line draw
            UnifiedCanvas.CADCRS.FromLocalToWorld(ref x3, ref y3, ref z3);
            UnifiedCanvas.CADDisplay.ratonArriba(0, 0, 0);

            double x4 = 0;
            double y4 = 0;
            double z4 = 0;
            //Capture coordinates of second3D Point
            if (!UnifiedCanvas.CADControl.getPunto(TranslationSource.Instance["SetTargetSecondOrientation"], ref x4, ref y4, ref z4))
            {
                return false;
            }

            UnifiedCanvas.CADCRS.FromLocalToWorld(ref x4, ref y4, ref z4);
            //Remove line draw
            UnifiedCanvas.CADDisplay.ratonArriba(0, 0, 0);
            // For the top plane, each of the four points has Y and Z exchanged; for other planes,
            // all four lose their Z.
            if (model.CutPlane == CUT_PLANE.TOP)
            {
                //Cross PointClouds

                var t = z;
                var t2 = y;
                y = t;
                z = t2;

                t = z2;
                t2 = y2;
                y2 = t;
                z2 = t2;

                t = z3;
                t2 = y3;
                y3 = t;
                z3 = t2;

                t = z4;
                t2 = y4;
                y4 = t;
                z4 = t2;
            }
            else
            {
                z4 = z3 = 0;
                z = 0;
                z2 = 0;
            }

            // Only the two origin points are brought back to identity orientation; the two target
            // points stay as picked.
            TargetTransform?.ApplyInverse(ref x, ref y, ref z);

            TargetTransform?.ApplyInverse(ref x2, ref y2, ref z2);



            // The argument order is plane, origin, origin end, target, target end.
            _ = model.AddNode(new Transformation3D(model.CutPlane, x, y, z, x2, y2, z2, x3, y3, z3, x4, y4, z4), model.Count);

            return true;
        }
        #endregion

        #region Entity based transformation

        /// <summary>
        /// Reads the polyline's vertices as a flat list of x, y, z triplets and needs at least two
        /// vertices. It finds the vertex closest to the cursor in X and Y only and returns it as
        /// the first point. The second point is its predecessor, or the next vertex when the
        /// closest one is the first. For vertices (0,0,0), (10,0,0), (20,0,0) and cursor (12, 1),
        /// index 3 wins and the result is (10,0,0) then (0,0,0). A cursor at (1, 0) gives (0,0,0)
        /// then (10,0,0).
        /// </summary>
        static bool FindNearestCursorSegment(ICadCanvas canvas, long entityHandle, double cursorX, double cursorY,
            out double x1, out double y1, out double z1,
            out double x2, out double y2, out double z2)
        {
            x1 = y1 = z1 = x2 = y2 = z2 = 0;

            var vertices = new System.Collections.Generic.List<double>();
            if (!canvas.CADControl.getSoloVertices(entityHandle, vertices) || vertices.Count < 6)
            {
                return false;
            }

            int bestIdx = -1;
            double bestDist = double.MaxValue;

            for (int i = 0; i < vertices.Count; i += 3)
            {
                double vx = vertices[i];
                double vy = vertices[i + 1];

                double dist = (cursorX - vx) * (cursorX - vx) + (cursorY - vy) * (cursorY - vy);

                // The strict comparison keeps the earliest vertex when two are equally close.
                if (dist < bestDist)
                {
                    bestDist = dist;
                    bestIdx = i;
                }
            }


            x1 = vertices[bestIdx];
            y1 = vertices[bestIdx + 1];
            z1 = vertices[bestIdx + 2];

            if (bestIdx > 0)
            {
                x2 = vertices[bestIdx - 3];
                y2 = vertices[bestIdx - 2];
                z2 = vertices[bestIdx - 1];
            }
            else
            {
                x2 = vertices[bestIdx + 3];
                y2 = vertices[bestIdx + 4];
                z2 = vertices[bestIdx + 5];
            }

            return true;
        }

        /// <summary>
        /// Lets the user select one entity, limited by the given type filter, then reads the cursor
        /// and takes the segment next to it. A handle of 0 counts as no selection. The result is
        /// converted to world coordinates, and for the top plane Y and Z are exchanged; any other
        /// plane leaves the points as they are.
        /// </summary>
        private static bool GetLineSegmentInCanvas(ICadCanvas canvas, CUT_PLANE plane, string msg,
            out double x1, out double y1, out double z1, out double x2, out double y2, out double z2)
        {
            x1 = y1 = z1 = x2 = y2 = z2 = 0;
            long handle = 0;
            if (!canvas.CADControl.seleccionaEntidad(msg, "Polilinea", ref handle))
            {
                return false;
            }

            if (handle == 0)
            {
                return false;
            }

            // The mouse is released before the cursor is read. The cursor is compared with the raw
            // vertices before either is converted to world coordinates.
            canvas.CADDisplay.ratonArriba(0, 0, 0);
            double cursorX = 0;
            double cursorY = 0;
            int cursorVW = 0;
            canvas.CADControl.getCursor(ref cursorX, ref cursorY, ref cursorVW);
            if (!FindNearestCursorSegment(canvas, handle, cursorX, cursorY, out x1, out y1, out z1, out x2, out y2, out z2))
            {
                return false;
            }


            canvas.CADCRS.FromLocalToWorld(ref x1, ref y1, ref z1);
            canvas.CADCRS.FromLocalToWorld(ref x2, ref y2, ref z2);

            if (plane == CUT_PLANE.TOP)
            {
                //Cross PointCloud
                var t = z1;
                var t2 = y1;
                y1 = t;
                z1 = t2;

                t = z2;
                t2 = y2;
                y2 = t;
                z2 = t2;
            }

            return true;
        }
        /// <summary>
        /// Entity form on the unified canvas: the origin direction comes from a segment of one
        /// selected polyline, and the target direction from a segment of another.
        /// </summary>
        public static bool SetOffsetTransformationAndOrientationByEntity(ICadCanvas UnifiedCanvas, TransformationModel model)
        {
            //Cancel any active command
            if (UnifiedCanvas.InInteractiveCommand) UnifiedCanvas.CADControl.cancelaComando();
            var TargetTransform = model.TargetTransformation;
            cadService.Canvas.SetCurrentSync(UnifiedCanvas.ID);

            if (!GetLineSegmentInCanvas(UnifiedCanvas, model.CutPlane, TranslationSource.Instance["SelectOriginLine"],
                out var x1, out var y1, out var z1,
                out var x2, out var y2, out var z2))
            {
                return false;
            }

            if (!GetLineSegmentInCanvas(UnifiedCanvas, model.CutPlane, TranslationSource.Instance["SelectTargetLine"],
                out var x3, out var y3, out var z3,
                out var x4, out var y4, out var z4))
            {
                return false;
            }



            // As with the point picks, only the origin segment is taken back by the inverse target
            // transformation.
            TargetTransform?.ApplyInverse(ref x1, ref y1, ref z1);

            TargetTransform?.ApplyInverse(ref x2, ref y2, ref z2);

            // Each line starts at its vertex nearest the click, so where the user clicks decides
            // both the segment and its direction.
            _ = model.AddNode(new Transformation3D(model.CutPlane, x1, y1, z1, x2, y2, z2, x3, y3, z3, x4, y4, z4), model.Count);

            return true;
        }

        /// <summary>
        /// Two-canvas entity form: one polyline on the source canvas and one on the target canvas,
        /// both read in local coordinates.
        /// </summary>
        public static bool SetOffsetTransformationAndOrientationByEntity(ICadCanvas SrcCanvas, ICadCanvas TrgCanvas, TransformationModel model)
        {
            var TargetTransform = model.TargetTransformation;
            //Cancel any active command
            if (SrcCanvas.InInteractiveCommand) SrcCanvas.CADControl.cancelaComando();
            cadService.Canvas.SetCurrentSync(SrcCanvas.ID);

            // Local canvases (pk, height or offset): their coordinates need no swap in any plane.
            if (!GetLineSegmentInCanvas(SrcCanvas, CUT_PLANE.UNDEFINED, TranslationSource.Instance["SelectOriginLine"],
                out var x, out var y, out var z,
                out var x2, out var y2, out var z2))
            {
                return false;
            }
            //Cancel any active command
            if (TrgCanvas.InInteractiveCommand) TrgCanvas.CADControl.cancelaComando();
            // The target canvas's active command is cancelled only after the source selection has
            // succeeded.
            cadService.Canvas.SetCurrentSync(TrgCanvas.ID);

            if (!GetLineSegmentInCanvas(TrgCanvas, CUT_PLANE.UNDEFINED, TranslationSource.Instance["SelectTargetLine"],
                out var x3, out var y3, out var z3,
                out var x4, out var y4, out var z4))
            {
                return false;
            }



            // Only X and Y of the four points are kept, and the model converts the 2D pairs to a
            // 3D node.
            var t2d = new Transformation2D()
            {
                OriginX = x,
                OriginY = y,
                EndX = x2,
                EndY = y2,
                TargetX = x3,
                TargetY = y3,
                TargetEndX = x4,
                TargetEndY = y4

            };


            _ = model.AddNode(model.ToTransfrom3D(t2d), model.Count);
            return true;
        }
        #endregion
        /// <summary>
        /// True for the reference and source layers, which are the layers whose polylines get a
        /// twin.
        /// </summary>
        private static bool IsReferenceLayer(string layer)
        {
            return layer == Constants.ReferenceLayerName || layer == Constants.SourceLayerName;
        }

        /// <summary>
        /// Draws a polyline on the given canvas and passes it on, to be placed and, on reference or
        /// source layers, mirrored. Returns false when nothing was drawn.
        /// </summary>
        public static bool DrawPolyline(ICadCanvas Canvas)
        {
            //Cancel any active command
            if (Canvas.InInteractiveCommand) Canvas.CADControl.cancelaComando();

            var currentLayer = cadService.GetCurrentLayerSync();
            // The current layer is used when it can be renamed or is a reference or source layer.
            // Otherwise, or when there is no current layer, the line goes to the user layer.
            var layer = currentLayer != null && (currentLayer.CanBeRenamed || IsReferenceLayer(currentLayer.Name)) ? currentLayer.Name : Constants.UserLayerName;

            var pol = CadPolyline.DrawNewInCanvas(Canvas, layer, false);
            if (pol != null)
            {
                CadMultiCanvasPolyline.CreatePolylinesAndBindLifeCycle(Canvas, pol, layer);
                return true;
            }

            return false;
        }
    }
}
