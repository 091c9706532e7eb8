// Stand-in for the Wellemex CAD canvas layer (Wellemex.Cad): the canvas over one CAD drawing and its view.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Threading;
using Wellemex.Cad;
using Wellemex.Cad.Math;
using Wellemex.Cad.Services.Common;
using Wellemex.Cad.Wpf.Elements;
using WraperCAD;

namespace Wellemex.Cad.Wpf.Controls.Cad
{
	// Keeps the canvas's entities rendered in its drawing: an entity is rendered when added, when it notifies a
	// change and when its layer changes; it is deleted from the drawing when removed.
	public class CadCanvas : ICadCanvas
	{
		private readonly List<CADLayer> _Layers = new List<CADLayer>();
		private readonly List<ICADRenderable> _Rendered = new List<ICADRenderable>();
		private readonly HashSet<ICADRenderable> _Pending = new HashSet<ICADRenderable>();
		private int _Locks;
		private bool _Rendering;

		// procesoEventos runs the host's pending events while a pick waits for the user.
		public CadCanvas(ProcesoEventosDelegate procesoEventos, int width, int height)
		{
			ID = CanvasIdentifiers.Next();
			CADControl = new WrapDibujoCAD(procesoEventos, null);
			CADDisplay = new WrapPantallaCAD(width, height);
			CADControl.setPantalla(CADDisplay);
			CADControl.setReactorComandoInteractivo(estado => InCommandChanged?.Invoke(estado == estadoComandoInteractivo.kInicio));
			CADControl.setReactorEdicion(OnDrawingEdited);
			CurrentLayer = NewLayer("0");
			Entities.CollectionChanged += OnEntitiesChanged;
		}

		// Raised when an interactive command starts (true) or ends (false).
		public event Action<bool> InCommandChanged;

		public uint ID { get; }

		public bool InInteractiveCommand
		{
			get { return CADControl.dentroComandoInteractivo(); }
		}

		public WrapDibujoCAD CADControl { get; }

		public WrapPantallaCAD CADDisplay { get; }

		public CoordinateReferenceSystem CADCRS { get; } = new CoordinateReferenceSystem();

		public ObservableCollection<ICADRenderable> Entities { get; } = new ObservableCollection<ICADRenderable>();

		public CADLayer CurrentLayer { get; set; }

		public CADLayer GetLayer(string name)
		{
			return _Layers.FirstOrDefault(l => l.Name == name);
		}

		public CADLayer GetLayer(int reference)
		{
			return _Layers.FirstOrDefault(l => l.Reference == reference);
		}

		public CADLayer NewLayer(string name)
		{
			CADLayer layer = GetLayer(name);
			if (layer == null)
			{
				layer = new CADLayer(name, _Layers.Count);
				layer.PropertyChanged += OnLayerChanged;
				_Layers.Add(layer);
			}
			return layer;
		}

		public void ForceRedisplay(bool all)
		{
			if (_Locks == 0)
			{
				RenderPending();
				CADControl.redibuja();
			}
		}

		public void LockRendering()
		{
			_Locks++;
		}

		public void UnlockRendering()
		{
			if (_Locks > 0 && --_Locks == 0)
			{
				ForceRedisplay(false);
			}
		}

		private void OnEntitiesChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			foreach (ICADRenderable gone in _Rendered.Where(r => !Entities.Contains(r)).ToList())
			{
				_Rendered.Remove(gone);
				_Pending.Remove(gone);
				gone.PropertyChanged -= OnEntityChanged;
				_Rendering = true;
				try
				{
					gone.Unrender(this, true);
				}
				finally
				{
					_Rendering = false;
				}
			}
			foreach (ICADRenderable added in Entities.Where(r => !_Rendered.Contains(r)).ToList())
			{
				_Rendered.Add(added);
				added.PropertyChanged += OnEntityChanged;
				Schedule(added);
			}
		}

		// A drawing entity the user deletes takes the canvas entity it belongs to out of the canvas, once the
		// engine has finished the deletion (the reactor runs before it).
		private bool OnDrawingEdited(long handle, tipoEdicionEntidades tipo, int indiceCoordenada, double x, double y, double z)
		{
			if (!_Rendering && tipo == tipoEdicionEntidades.kBorraEntidad)
			{
				CadEntity owner = Entities.OfType<CadEntity>().FirstOrDefault(e => e.Owns(handle));
				if (owner != null)
				{
					Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => Entities.Remove(owner)));
				}
			}
			return true;
		}

		private void OnEntityChanged(object sender, PropertyChangedEventArgs e)
		{
			Schedule((ICADRenderable)sender);
		}

		private void OnLayerChanged(object sender, PropertyChangedEventArgs e)
		{
			var layer = (CADLayer)sender;
			foreach (ICADRenderable entity in Entities.Where(r => r.Layer == layer.Reference))
			{
				_Pending.Add(entity);
			}
			ForceRedisplay(false);
		}

		private void Schedule(ICADRenderable entity)
		{
			_Pending.Add(entity);
			if (_Locks == 0)
			{
				RenderPending();
			}
		}

		private void RenderPending()
		{
			foreach (ICADRenderable entity in _Pending.ToList())
			{
				_Pending.Remove(entity);
				if (_Rendered.Contains(entity))
				{
					_Rendering = true;
					try
					{
						entity.Render(this);
					}
					finally
					{
						_Rendering = false;
					}
				}
			}
		}
	}
}
