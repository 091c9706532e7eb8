using System;
using Wellemex.App.Editor.PointCloudProfileAligner.Args;
using Wellemex.App.Editor.PointCloudProfileAligner.IO;
using Wellemex.App.Editor.PointCloudProfileAligner.Models;
using Wellemex.Wrappers.Alignments;

namespace Wellemex.App.Editor.PointCloudProfileAligner
{
    /// <summary>
    /// What the command line gives the editor (EditorArgs), and the transformation model it sets up.
    /// </summary>
    internal class StartOptions
    {
        public CUT_PLANE ViewPlane { get; private set; } = CUT_PLANE.UNDEFINED;

        public string SourceFilePath { get; private set; }

        public string TargetFilePath { get; private set; }

        public string SrcHorAlignFilePath { get; private set; }

        public string TrgHorAlignFilePath { get; private set; }

        public string ReferenceFilePath { get; private set; }

        public string TransformFilePath { get; private set; }

        public bool LockRotation { get; private set; }

        /// <summary>
        /// Reads the options; ArgumentException for an unknown option, a missing value or view ("front" or "top").
        /// </summary>
        public static StartOptions Parse(string[] arguments)
        {
            // The editor's options join the shell's list when its EditorArgs is first used.
            if (EditorArgs.Args.Count == 0)
            {
                throw new InvalidOperationException("No options declared");
            }
            string[] values = Wellemex.App.Editor.Args.EditorArgs.Parse(arguments);
            var options = new StartOptions
            {
                SourceFilePath = values[EditorArgs.SourceFilePosition],
                TargetFilePath = values[EditorArgs.TargetFilePosition],
                SrcHorAlignFilePath = values[EditorArgs.SrcHorAlignFilePosition],
                TrgHorAlignFilePath = values[EditorArgs.TrgHorAlignFilePosition],
                ReferenceFilePath = values[EditorArgs.RefAlignsFilePosition],
                TransformFilePath = values[EditorArgs.TransformFilePosition],
                LockRotation = values[EditorArgs.LockRotationPosition] == "true"
            };

            string view = values[EditorArgs.ViewPlanePosition];
            if (view != null)
            {
                if (!Enum.TryParse(view, true, out CUT_PLANE plane) || plane == CUT_PLANE.UNDEFINED || !Enum.IsDefined(typeof(CUT_PLANE), plane) || !view.Equals(plane.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    throw new ArgumentException("View (-" + EditorArgs.ViewPlaneFlag + ") must be front or top: " + view);
                }
                options.ViewPlane = plane;
            }

            return options;
        }

        /// <summary>
        /// Checks that the point cloud files given exist; sets the model's plane, its source and target references (each alignment file with the origin the
        /// reference file gives, if any) and its file; loads the transformation that file already holds.
        /// Null when done, else what is missing or unreadable.
        /// </summary>
        public string Configure(TransformationModel model)
        {
            if (ViewPlane == CUT_PLANE.UNDEFINED)
            {
                return "No view (-" + EditorArgs.ViewPlaneFlag + " front|top)";
            }
            if (SrcHorAlignFilePath == null || TrgHorAlignFilePath == null)
            {
                return "No source or target alignment (-" + EditorArgs.SrcHorAlignFileFlag + ", -" + EditorArgs.TrgHorAlignFileFlag + ")";
            }
            if (TransformFilePath == null)
            {
                return "No transformation file (-" + EditorArgs.TransformFileFlag + ")";
            }

            foreach (string cloud in new[] { SourceFilePath, TargetFilePath })
            {
                if (cloud != null && !System.IO.File.Exists(cloud))
                {
                    return "No point cloud file: " + cloud;
                }
            }

            // No reference file: both origins at 0.
            var reference = new AlignReferenceFile(ReferenceFilePath);
            if (ReferenceFilePath != null && !reference.IsValid)
            {
                return "Unreadable reference file: " + ReferenceFilePath;
            }

            Alignment source = Alignment.LoadAlignmentFile(SrcHorAlignFilePath);
            Alignment target = Alignment.LoadAlignmentFile(TrgHorAlignFilePath);
            if (source == null || source.Count < 2)
            {
                return "Unreadable source alignment: " + SrcHorAlignFilePath;
            }
            if (target == null || target.Count < 2)
            {
                return "Unreadable target alignment: " + TrgHorAlignFilePath;
            }

            model.CutPlane = ViewPlane;
            model.SrcReference = new PointCloudReference(source, reference.SrcX, reference.SrcY, reference.SrcZ);
            model.TrgReference = new PointCloudReference(target, reference.TrgX, reference.TrgY, reference.TrgZ);
            model.FilePath = TransformFilePath;

            if (System.IO.File.Exists(TransformFilePath) && !model.Load(TransformFilePath))
            {
                return "Unreadable transformation file: " + TransformFilePath;
            }

            return null;
        }
    }
}
