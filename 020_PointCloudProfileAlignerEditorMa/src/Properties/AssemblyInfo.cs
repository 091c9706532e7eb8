using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ScientificComputing.Tests")]

// [Reactive] properties live in the view models: only their classes are woven (FodyWeavers.xml).
[assembly: PropertyChanged.FilterType("Wellemex.App.Editor.PointCloudProfileAligner.ViewModels.")]
