// Stand-in for the Wellemex icon set (Wellemex.App.Icons): blank placeholders of the icons' size.
using System.Windows.Controls;

namespace Wellemex.App.Icons.Cad
{
	public class IconBase : UserControl
	{
		public double IconSize
		{
			get { return Width; }
			set { Width = Height = value; }
		}
	}

	public class Polyline : IconBase
	{
	}

	public class Translation : IconBase
	{
	}

	public class LinesAlign : IconBase
	{
	}
}
