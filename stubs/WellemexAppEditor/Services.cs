// Stand-in for the Wellemex editor shell (Wellemex.App.Editor): the services' implementations.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using ReactiveUI;
using Splat;
using Wellemex.App.Editor.Contracts;
using Wellemex.App.Editor.Models;
using Wellemex.App.Editor.Models.Cad;
using Wellemex.App.Editor.ViewModels;
using Wellemex.Cad;
using Wellemex.Cad.Wpf.Controls.Cad;
using Wellemex.Wpf.Controls.Services;

namespace Wellemex.App.Editor.Models
{
	public class ModelService : IModelService
	{
		private readonly BehaviorSubject<IEnumerable<NativeModel>> _Models =
			new BehaviorSubject<IEnumerable<NativeModel>>(new NativeModel[0]);

		public IObservable<IEnumerable<NativeModel>> Models
		{
			get { return _Models; }
		}

		public void Add(NativeModel model)
		{
			_Models.OnNext(_Models.Value.Concat(new[] { model }).ToList());
		}
	}
}

namespace Wellemex.App.Editor.Models.Cad
{
	public class CanvasService : ICanvasService
	{
		private readonly List<ICadCanvas> _Canvases = new List<ICadCanvas>();
		private readonly Action<bool> _InCommand;

		public CanvasService(Action<bool> inCommand)
		{
			_InCommand = inCommand;
		}
		private readonly BehaviorSubject<ICadCanvas> _Current = new BehaviorSubject<ICadCanvas>(null);

		public IObservable<ICadCanvas> Current
		{
			get { return _Current; }
		}

		public ICadCanvas CurrentCanvas
		{
			get { return _Current.Value; }
		}

		public ICadCanvas FindCanvas(uint id)
		{
			return _Canvases.FirstOrDefault(c => c.ID == id);
		}

		public void SetCurrentSync(uint id)
		{
			ICadCanvas canvas = FindCanvas(id);
			if (canvas != null && canvas != _Current.Value)
			{
				_Current.OnNext(canvas);
			}
		}

		// The stand-in's canvases can be drawn on as soon as they exist: the first one registered becomes current.
		public IObservable<Unit> Register(ICadCanvas canvas)
		{
			if (!_Canvases.Contains(canvas))
			{
				_Canvases.Add(canvas);
				if (canvas is CadCanvas cadCanvas)
				{
					cadCanvas.InCommandChanged += _InCommand;
				}
			}
			if (_Current.Value == null)
			{
				_Current.OnNext(canvas);
			}
			return Observable.Return(Unit.Default);
		}
	}

	public class CadService : ICadService
	{
		private readonly CanvasService _Canvas;
		private readonly BehaviorSubject<bool> _InCommand = new BehaviorSubject<bool>(false);

		public CadService()
		{
			_Canvas = new CanvasService(_InCommand.OnNext);
		}

		public ICanvasService Canvas
		{
			get { return _Canvas; }
		}

		public IObservable<bool> CurrentInCommand
		{
			get { return _InCommand.DistinctUntilChanged(); }
		}

		public IObservable<Unit> SetCurrentLayer(string name)
		{
			ICadCanvas canvas = _Canvas.CurrentCanvas;
			if (canvas != null)
			{
				canvas.CurrentLayer = canvas.GetLayer(name) ?? canvas.NewLayer(name);
			}
			return Observable.Return(Unit.Default);
		}

		public CADLayer GetCurrentLayerSync()
		{
			return _Canvas.CurrentCanvas?.CurrentLayer;
		}
	}
}

namespace Wellemex.App.Editor.ViewModels
{
	// Undo/redo of the editor's menu: the commands ask the registered handlers, enabled as the owner says.
	public class MenuService : IMenuService
	{
		private readonly BehaviorSubject<bool> _CanGoBack = new BehaviorSubject<bool>(false);
		private readonly BehaviorSubject<bool> _CanGoNext = new BehaviorSubject<bool>(false);

		public MenuService()
		{
			GoBackCommand = ReactiveCommand.CreateFromObservable(() => GoBack.Handle(Unit.Default), _CanGoBack);
			GoNextCommand = ReactiveCommand.CreateFromObservable(() => GoNext.Handle(Unit.Default), _CanGoNext);
		}

		public Interaction<Unit, Unit> GoBack { get; } = new Interaction<Unit, Unit>();

		public Interaction<Unit, Unit> GoNext { get; } = new Interaction<Unit, Unit>();

		public ReactiveCommand<Unit, Unit> GoBackCommand { get; }

		public ReactiveCommand<Unit, Unit> GoNextCommand { get; }

		public void SetCanGoBack(bool can)
		{
			_CanGoBack.OnNext(can);
		}

		public void SetCanGoNext(bool can)
		{
			_CanGoNext.OnNext(can);
		}
	}
}

namespace Wellemex.App.Extensions
{
	public static class EditorServicesRegistration
	{
		// Registers the shell's services in Splat's Locator (before any view model reads them).
		public static void RegisterEditorServices(KeyboardService keyboard)
		{
			Locator.CurrentMutable.RegisterConstant<ICadService>(new CadService());
			Locator.CurrentMutable.RegisterConstant<IModelService>(new ModelService());
			Locator.CurrentMutable.RegisterConstant<IMenuService>(new MenuService());
			Locator.CurrentMutable.RegisterConstant<IKeyboardService>(keyboard);
		}
	}
}
