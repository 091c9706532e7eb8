// Stand-in for the Wellemex icon set (Wellemex.App.Icons): blank placeholders of the icons' size.
using System.Windows;
using System.Windows.Controls;

namespace Wellemex.App.Icons.Cad
{
	public class IconBase : UserControl
	{
		public static readonly DependencyProperty IconSizeProperty = DependencyProperty.Register(
			"IconSize", typeof(double), typeof(IconBase),
			new PropertyMetadata(32.0, (d, e) => ((IconBase)d).Width = ((IconBase)d).Height = (double)e.NewValue));

		public IconBase()
		{
			Width = Height = 32.0;
		}

		public double IconSize
		{
			get { return (double)GetValue(IconSizeProperty); }
			set { SetValue(IconSizeProperty, value); }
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
