using System.Drawing;
using Wellemex.App.Editor.PointCloudProfileAligner.Cad;
using Wellemex.App.Editor.PointCloudProfileAligner.Db;
using Wellemex.App.Editor.PointCloudProfileAligner.Models;
using Wellemex.Cad;

namespace Wellemex.App.Editor.PointCloudProfileAligner.ViewModels
{
    public partial class MainViewModel
    {
        /// <summary>
        /// The source cloud (the one the transformations move): in local coordinates on its canvas, and on the
        /// unified canvas in real coordinates moved by the chosen transformation.
        /// </summary>
        private void LoadWritePointCloud(string path, ICadCanvas canvas)
        {
            sourceCadPointCloud = new CadPointCloud();
            // Passing the transformation model makes this cloud follow the chosen transformation
            // on the unified canvas.
            sourceCadReferencedPointCloud = new CadReferencedPointCloud(transformationModel.CutPlane, transformationModel.SrcReference, transformationModel);

            LoadPointCloud(path, canvas, transformationModel.SrcReference, sourceCadPointCloud, sourceCadReferencedPointCloud,
                EditorLayers.SRC_LAYER, EditorLayers.SRC_DRAWING_LAYER, Color.Yellow);

            sourceCadPointCloud.OnRenderCompleted += SourceCadPointCloud_OnRenderCompleted;
            sourceCadReferencedPointCloud.OnRenderCompleted += SourceCadReferencedPointCloud_OnRenderCompleted;
            canvas.Entities.Add(sourceCadPointCloud);
            cadCanvasUnified.Entities.Add(sourceCadReferencedPointCloud);
        }

        /// <summary>
        /// The target cloud (the reference, never moved): in local coordinates on its canvas, and on the unified
        /// canvas in real coordinates.
        /// </summary>
        private void LoadReadOnlyPointCloud(string path, ICadCanvas canvas)
        {
            targetCadPointCloud = new CadPointCloud();
            // Passing null instead of the transformation model keeps the target fixed on the
            // unified canvas.
            targetCadReferencedPointCloud = new CadReferencedPointCloud(transformationModel.CutPlane, transformationModel.TrgReference, null);

            LoadPointCloud(path, canvas, transformationModel.TrgReference, targetCadPointCloud, targetCadReferencedPointCloud,
                EditorLayers.REF_LAYER, EditorLayers.REF_DRAWING_LAYER, Color.Red);

            targetCadPointCloud.OnRenderCompleted += TargetCadPointCloud_OnRenderCompleted;
            targetCadReferencedPointCloud.OnRenderCompleted += TargetCadReferencedPointCloud_OnRenderCompleted;
            canvas.Entities.Add(targetCadPointCloud);
            cadCanvasUnified.Entities.Add(targetCadReferencedPointCloud);
        }

        /// <summary>
        /// Reads the LAS file's real points into both clouds as local (pk, height or offset) points; puts them on
        /// the cloud's layer of each canvas and makes the drawing layer, the colours of both kept in step.
        /// </summary>
        private void LoadPointCloud(string path, ICadCanvas canvas, PointCloudReference reference,
            CadPointCloud localCloud, CadReferencedPointCloud referencedCloud, string cloudLayer, string drawingLayer, Color color)
        {
            LasPointFile las = LasPointFile.Read(path);
            var local = new double[las.Points.Length];
            // Points come as x, y, z triples, so their count must be a multiple of 3. Only the
            // first two slots of each triple get the local pair; the third stays 0.
            for (int i = 0; i < local.Length; i += 3)
            {
                reference.GetLocalCoordinates(las.Points[i], las.Points[i + 1], las.Points[i + 2], transformationModel.CutPlane,
                    out local[i], out local[i + 1]);
            }
            // Both clouds share the same local array and colour list.
            localCloud.SetPoints(local, las.Colors);
            referencedCloud.SetPoints(local, las.Colors);

            // Each layer is made on this cloud's canvas in its colour and on the unified canvas by
            // the same name. It is then bound so that a colour change on one shows on the other.
            foreach (string name in new[] { cloudLayer, drawingLayer })
            {
                CADLayer own = canvas.NewLayer(name);
                own.LayerColor = color;
                cadCanvasUnified.NewLayer(name);
                CadMultiCanvasLayer.BindLayerColors(name, canvas, canvas, cadCanvasUnified);
            }
            // Each cloud takes the cloud layer of the canvas it is drawn on.
            localCloud.Layer = canvas.GetLayer(cloudLayer).Reference;
            referencedCloud.Layer = cadCanvasUnified.GetLayer(cloudLayer).Reference;
        }
    }
}
