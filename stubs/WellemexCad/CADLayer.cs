// Stand-in for the Wellemex CAD canvas layer (Wellemex.Cad): a layer of a canvas.
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using Wellemex.Cad.Drawing;

namespace Wellemex.Cad
{
	// A named layer: entities on it are drawn with its colour. Every change is notified (the canvas renders
	// the layer's entities again).
	public class CADLayer : INotifyPropertyChanged
	{
		private Color _LayerColor = Color.White;
		private LinePattern _LinePattern = LinePattern.Solid;
		private double _LineWidth = 1.0;

		public CADLayer(string name, int reference)
		{
			Name = name;
			Reference = reference;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		// The number entities name the layer by.
		public int Reference { get; }

		public string Name { get; }

		public Color LayerColor { get { return _LayerColor; } set { Set(ref _LayerColor, value); } }

		public LinePattern LinePattern { get { return _LinePattern; } set { Set(ref _LinePattern, value); } }

		public double LineWidth { get { return _LineWidth; } set { Set(ref _LineWidth, value); } }

		public bool CanBeDeleted { get; set; } = true;

		public bool CanBeRenamed { get; set; } = true;

		private void Set<T>(ref T field, T value, [CallerMemberName] string name = null)
		{
			if (Equals(field, value))
			{
				return;
			}
			field = value;
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
		}
	}
}
