/*
 * Registers this editor's command-line options by appending them to the shared option list from
 * the base editor's EditorArgs, then recording the index each option lands at. The static
 * constructor runs once, before any member is first used, so every position field is set by the
 * time it is read. Each option has a short flag and a long name, and its position field lets other
 * code look it up in the combined list by index.
 */
using System.Collections.Generic;

namespace Wellemex.App.Editor.PointCloudProfileAligner.Args
{
    static class EditorArgs
    {
        static EditorArgs()
        {

            // Args is the base editor's list object itself, so these options follow the base
            // editor's own entries, and the positions are offsets into that combined list.
            Args = Wellemex.App.Editor.Args.EditorArgs.Args;

            // Each Count - 1 read comes right after its Add, giving the index just appended. For
            // example, if the base list held 3 entries, the view option gets position 3 and source
            // gets position 4. Reordering these pairs changes every later position.
            Args.Add(new CliOption(ViewPlaneFlag, ViewPlaneOption, true));
            ViewPlanePosition = Args.Count - 1;

            Args.Add(new CliOption(SourceFileFlag, SourceFileOption, true));
            SourceFilePosition = Args.Count - 1;

            Args.Add(new CliOption(TargetFileFlag, TargetFileOption, true));
            TargetFilePosition = Args.Count - 1;

            Args.Add(new CliOption(SrcHorAlignFileFlag, SrcHorAlignFileOption, true));
            SrcHorAlignFilePosition = Args.Count - 1;

            Args.Add(new CliOption(TrgHorAlignFileFlag, TrgHorAlignFileOption, true));
            TrgHorAlignFilePosition = Args.Count - 1;

            Args.Add(new CliOption(RefAlignsFileFlag, RefAlignsFileOption, true));
            RefAlignsFilePosition = Args.Count - 1;

            Args.Add(new CliOption(TransformFileFlag, TransformFileOption, true));
            TransformFilePosition = Args.Count - 1;

            // This is the only option built with the third argument false and a fourth argument
            // true.
            Args.Add(new CliOption(LockRotationFlag, LockRotationOption, false, true));
            LockRotationPosition = Args.Count - 1;
        }

        public static readonly IList<CliOption> Args;

        public static readonly int ViewPlanePosition;
        public const string ViewPlaneFlag = "v";
        public const string ViewPlaneOption = "view";

        public static readonly int SourceFilePosition;
        public const string SourceFileFlag = "src";
        public const string SourceFileOption = "source";

        public static readonly int TargetFilePosition;
        public const string TargetFileFlag = "trg";
        public const string TargetFileOption = "target";

        public static readonly int SrcHorAlignFilePosition;
        public const string SrcHorAlignFileFlag = "src_halign";
        public const string SrcHorAlignFileOption = "source_horizontal_alignment";

        public static readonly int TrgHorAlignFilePosition;
        public const string TrgHorAlignFileFlag = "trg_halign";
        public const string TrgHorAlignFileOption = "target_horizontal_alignment";

        public static readonly int RefAlignsFilePosition;
        public const string RefAlignsFileFlag = "ref";
        public const string RefAlignsFileOption = "reference";

        public static readonly int TransformFilePosition;
        public const string TransformFileFlag = "tr";
        public const string TransformFileOption = "transformation";

        public static readonly int LockRotationPosition;
        public const string LockRotationFlag = "lr";
        public const string LockRotationOption = "lock_rotation";
    }
}
