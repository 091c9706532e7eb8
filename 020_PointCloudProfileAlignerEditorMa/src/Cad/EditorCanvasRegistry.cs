/*
 * Static, settable slots holding the source, target and unified CAD canvases for shared use.
 */
using Wellemex.Cad;

namespace Wellemex.App.Editor.PointCloudProfileAligner.Cad
{
	static class EditorCanvasRegistry
	{

		public static ICadCanvas SrcCanvas	{ get; set; }
		public static ICadCanvas TrgCanvas	{ get; set; }

		public static ICadCanvas UnifiedCanvas	{ get; set; }
	}
}
