// Stand-in for the Wellemex editor shell (Wellemex.App.Editor): the translated texts (English only).
using System.Collections.Generic;

namespace Wellemex.App.Translations
{
	// Texts by key; an unknown key reads as itself. XAML binds it as {Binding [Key], Source={x:Static ...Instance}}.
	public class TranslationSource
	{
		private static readonly Dictionary<string, string> _Texts = new Dictionary<string, string>
		{
			{ "SetOrigin", "Pick the point on the source cloud" },
			{ "SetOriginSecondOrientation", "Pick the second point on the source cloud" },
			{ "SetTarget", "Pick the matching point on the target cloud" },
			{ "SetTargetSecondOrientation", "Pick the second matching point on the target cloud" },
			{ "SelectOriginLine", "Select the segment on the source cloud" },
			{ "SelectTargetLine", "Select the matching segment on the target cloud" },
			{ "DrawPolyline", "Draw polyline" },
			{ "DrawPolylineInSourcePointCloud", "Draw polyline on the source cloud" },
			{ "DrawPolylineInTargetPointCloud", "Draw polyline on the target cloud" },
			{ "Translate", "Translate" },
			{ "TranslateAndRotate", "Translate and rotate" },
			{ "ByPoints", "by points" },
			{ "ByEntity", "by segments" },
			{ "UnifiedView", "Unified" },
			{ "TwoCanvasView", "Source and target" },
			{ "Transformations", "Transformations" },
			{ "UseAverage", "Use the average" },
			{ "Discard", "Discard" },
			{ "Undo", "Undo" },
			{ "Redo", "Redo" },
			{ "Accept", "Accept" },
			{ "Cancel", "Cancel" },
		};

		public static TranslationSource Instance { get; } = new TranslationSource();

		public string this[string key]
		{
			get { return _Texts.TryGetValue(key, out string text) ? text : key; }
		}
	}
}
