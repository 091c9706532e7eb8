// Stand-in for the Wellemex editor shell (Wellemex.App.Editor): the services an editor's view models use.
using System;
using System.Collections.Generic;
using System.Reactive;
using ReactiveUI;
using Wellemex.Cad;
using Wellemex.Wpf.Controls.Contracts;

namespace Wellemex.App.Editor.Contracts
{
	// The canvases of the editor, and the current one.
	public interface ICanvasService
	{
		IObservable<ICadCanvas> Current { get; }

		ICadCanvas FindCanvas(uint id);

		void SetCurrentSync(uint id);

		// Adds a canvas; the result emits once the canvas can be drawn on.
		IObservable<Unit> Register(ICadCanvas canvas);
	}

	public interface ICadService
	{
		ICanvasService Canvas { get; }

		// Whether the current canvas is inside an interactive command.
		IObservable<bool> CurrentInCommand { get; }

		// Makes the named layer (created if missing) the current canvas's current layer.
		IObservable<Unit> SetCurrentLayer(string name);

		CADLayer GetCurrentLayerSync();
	}

	// The editor's open models.
	public interface IModelService
	{
		IObservable<IEnumerable<NativeModel>> Models { get; }

		void Add(NativeModel model);
	}

	// The editor's menu: undo (GoBack) and redo (GoNext) are handled by the view model that owns the history.
	public interface IMenuService
	{
		Interaction<Unit, Unit> GoBack { get; }

		Interaction<Unit, Unit> GoNext { get; }

		void SetCanGoBack(bool can);

		void SetCanGoNext(bool can);
	}

	public interface IKeyboardService
	{
		IObservable<VirtualKeys> KeyPressed { get; }
	}

	// File dialogs of the editor (the PointCloudProfileAligner asks for the service but opens none: none is registered).
	public interface IFileDialogService
	{
	}

	// Side effects of the shell's commands (none is used by the PointCloudProfileAligner).
	public static class EditorSideEffects
	{
	}
}

namespace Wellemex.Wpf.Controls.Contracts
{
	// Windows virtual-key codes of the keys editors react to.
	public enum VirtualKeys
	{
		VK_ESCAPE = 0x1B,
		VK_DELETE = 0x2E
	}
}
