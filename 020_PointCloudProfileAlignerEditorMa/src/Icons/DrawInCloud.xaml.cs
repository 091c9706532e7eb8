/*
 * WPF icon control that exposes an IconSize dependency property, 32 by default, to its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Wellemex.App.Editor.PointCloudProfileAligner.Icons
{
  /// <summary>
  /// Interaction logic for DrawInCloud.xaml
  /// </summary>
  public partial class DrawInCloud : UserControl
  {
    public DrawInCloud()
    {
      InitializeComponent();
      // Must follow InitializeComponent, which creates IconContainer; it lets the container's
      // bindings read this control's properties, such as IconSize.
      IconContainer.DataContext = this;
    }

    public double IconSize
    {
      get { return (double)GetValue(IconSizeProperty); }
      set { SetValue(IconSizeProperty, value); }
    }

    public static readonly DependencyProperty IconSizeProperty =
        DependencyProperty.Register("IconSize", typeof(double), typeof(DrawInCloud),
          new PropertyMetadata(32.0));
  }
}
