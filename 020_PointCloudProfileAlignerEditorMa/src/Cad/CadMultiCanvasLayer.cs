using Wellemex.App.Editor.Extensions;
using Wellemex.App.Editor.Models.Cad;
using Wellemex.App.Editor.PointCloudProfileAligner.Models;
using Wellemex.Cad;

namespace Wellemex.App.Editor.PointCloudProfileAligner.Cad
{
    internal static class CadMultiCanvasLayer
    {
        /// <summary>
        /// Bind properties of one layer to the properties of a layer with same name in the given canvas.
        /// </summary>
        /// <param name="name">Name of the layer in the source. Will be created in others</param>
        /// <param name="sourceCanvas">The canvas that screens slaves layer</param>
        /// <param name="cadCanvasList">Canvases where the layer will be screened with same name</param>
        /// <returns></returns>
        public static bool BindLayerColors(string name, ICadCanvas sourceCanvas, params ICadCanvas[] cadCanvasList)
        {
            // If the source canvas has no layer with this name, nothing is bound.
            var sourcelayer = sourceCanvas.GetLayer(name);
            if (sourcelayer == null) return false;

            foreach (var canvas in cadCanvasList)
            {
                CADLayer target = canvas.GetLayer(name);
                if (target != null)
                {
                    target.LayerColor = sourcelayer.LayerColor;
                    target.LinePattern = sourcelayer.LinePattern;
                    target.LineWidth = sourcelayer.LineWidth;
                    ListenForChanges(target, canvas, cadCanvasList);
                }
                else
                {
                    // Stops at the first canvas missing the layer; canvases earlier in the list
                    // stay bound.
                    return false;
                }
            }
            return true;
        }

        private static void ListenForChanges(CADLayer layer, ICadCanvas source, ICadCanvas[] cadCanvasList)
        {
            // After binding, only the colour is kept in sync; pattern and width are copied once.
            layer.PropertyChanged += (s, e) =>
            {
                CADLayer originalLayer = source.GetLayer(layer.Name);
                foreach (var canvas in cadCanvasList)
                {
                    if (canvas != source)
                    {
                        CADLayer target = canvas.GetLayer(layer.Name);
                        // The ARGB check ends the chain: each assignment raises PropertyChanged on
                        // that target, which would otherwise push the colour back again.
                        if (target != null && target.LayerColor.ToARGB() != originalLayer.LayerColor.ToARGB())
                        {
                            target.LayerColor = originalLayer.LayerColor;
                        }
                    }
                }
            };
        }
    }
}
