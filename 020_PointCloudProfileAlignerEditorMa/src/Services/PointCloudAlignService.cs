/*
 * Routes the three alignment actions to EditorCommands, choosing between the single unified canvas
 * and the source and target canvas pair according to the tab flag, and always passing the same
 * TransformationModel instance. SetCanvas has to run before SetOnUnifiedTab or any action, because
 * those calls dereference the stored canvases. The tab flag starts false, so the two-canvas
 * overloads are used until SetOnUnifiedTab(true) is called. Each action returns the bool from its
 * EditorCommands counterpart unchanged.
 */
using Wellemex.App.Editor.PointCloudProfileAligner.Commands;
using Wellemex.App.Editor.PointCloudProfileAligner.Models;
using Wellemex.Cad;

namespace Wellemex.App.Editor.PointCloudProfileAligner.Services
{
    internal class PointCloudAlignService : IPointCloudAlignService
    {
        private ICadCanvas SrcCanvas { get; set; }

        private ICadCanvas TrgCanvas { get; set; }

        private ICadCanvas UnifiedCanvas { get; set; }

        /// <summary>
        /// Created with the service and never reassigned in this class, so callers that read it
        /// once keep the live model that every action writes into.
        /// </summary>
        public TransformationModel Transformation { get; private set; } = new TransformationModel();

        private bool OnUnifiedTab { get; set; }

        /// <summary>
        /// Only stores the references; nothing is validated, so a null canvas fails later, in the
        /// first action or tab switch that uses it.
        /// </summary>
        public void SetCanvas(ICadCanvas src, ICadCanvas trg, ICadCanvas unified)
        {
            SrcCanvas = src;
            TrgCanvas = trg;
            UnifiedCanvas = unified;
        } 

        /// <summary>
        /// Set Offset Transformation
        /// </summary>
        public bool SetOffsetTransformation()
        {
            if (OnUnifiedTab)
            {
                return EditorCommands.SetOffsetTransformation(UnifiedCanvas, Transformation);
            }
            else 
            { 
                return EditorCommands.SetOffsetTransformation(SrcCanvas, TrgCanvas, Transformation);
            } 
        }

        public bool SetOffsetTransformationAndOrientation()
        {
            if (OnUnifiedTab)
            {
                return EditorCommands.SetOffsetAndOrientationTransformation(UnifiedCanvas, Transformation);
            }
            else
            {
                return EditorCommands.SetOffsetAndOrientationTransformation(SrcCanvas, TrgCanvas, Transformation);
            }
        }

        public bool SetOffsetTransformationAndOrientationByEntity()
        {
            if (OnUnifiedTab)
            {
                return EditorCommands.SetOffsetTransformationAndOrientationByEntity(UnifiedCanvas, Transformation);
            }
            else
            {
                return EditorCommands.SetOffsetTransformationAndOrientationByEntity(SrcCanvas, TrgCanvas, Transformation);
            }

        }

        /// <summary>
        /// cancelaComando runs on all three canvases before the flag changes, so the last-set
        /// canvas references must all be non-null or this throws before OnUnifiedTab is updated.
        /// </summary>
        public void SetOnUnifiedTab(bool onUnified)
        {
            SrcCanvas.CADControl.cancelaComando();
            TrgCanvas.CADControl.cancelaComando();
            UnifiedCanvas.CADControl.cancelaComando();
            OnUnifiedTab = onUnified;
        }
    }
}
