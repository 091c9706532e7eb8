namespace Wellemex.App.Editor.PointCloudProfileAligner.Cad
{
    static class EditorLayers
    {
        #region Layers

        /// <summary>
        /// Nombre de la layer utilizada para las referencias
        /// </summary>
        public const string REF_LAYER = "REF";

        /// <summary>
        /// Nombre de la layer utilizada para las referencias drawing
        /// </summary>
        public const string REF_DRAWING_LAYER = "REF_DRW";

        /// <summary>
        /// Nombre de la layer utilizada para el source
        /// </summary>
        public const string SRC_LAYER = "SRC";

        /// <summary>
        /// Nombre de la layer utilizada para el source drawing
        /// </summary>
        public const string SRC_DRAWING_LAYER = "SRC_DRW";

        #endregion
    }
}
