using Wellemex.App.Editor.PointCloudProfileAligner.Cad;

namespace Wellemex.App.Editor.PointCloudProfileAligner.TransformUtils
{
    /// <summary>
    /// Names of the drawing layers: polylines on the source and reference layers are mirrored between canvases.
    /// </summary>
    internal static class Constants
    {
        public const string SourceLayerName = EditorLayers.SRC_DRAWING_LAYER;

        public const string ReferenceLayerName = EditorLayers.REF_DRAWING_LAYER;

        /// <summary>
        /// Layer of the polylines drawn on no cloud's layer (drawn on one canvas only).
        /// </summary>
        public const string UserLayerName = "USER_DRW";
    }
}
