/*
 * Alignment operations over source, target and unified canvases; each alignment method returns a
 * bool, and the resulting Transformation can be read afterwards.
 */
using System.ComponentModel;
using Wellemex.Cad;
using Wellemex.Cad.Wpf.Controls.Cad;
using Wellemex.App.Editor.Models;
using Wellemex.App.Editor.PointCloudProfileAligner.Models;

namespace Wellemex.App.Editor.PointCloudProfileAligner.Services
{
    interface IPointCloudAlignService
    {
        TransformationModel Transformation { get; }

        /// <summary>
        /// Canvases are given in source, target, unified order.
        /// </summary>
        void SetCanvas(ICadCanvas src, ICadCanvas trg, ICadCanvas unified);

        /// <summary>
        /// Alinear por proa o popa.
        /// </summary>
        bool SetOffsetTransformation();

        /// <summary>
        /// Alinear por proa + popa.
        /// </summary>
        bool SetOffsetTransformationAndOrientation();

        /// <summary>
        /// Entity-based variant of the bow-plus-stern alignment above.
        /// </summary>
        bool SetOffsetTransformationAndOrientationByEntity();

        /// <summary>
        /// Boolean switch for working on the unified tab.
        /// </summary>
        void SetOnUnifiedTab(bool onUnified);
    }
}
