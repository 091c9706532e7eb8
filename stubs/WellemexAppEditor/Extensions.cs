// Stand-in for the Wellemex editor shell (Wellemex.App.Editor): colour helpers.
using System.Drawing;

namespace Wellemex.App.Editor.Extensions
{
	public static class ColorExtensions
	{
		public static uint ToARGB(this Color color)
		{
			return unchecked((uint)color.ToArgb());
		}
	}
}
