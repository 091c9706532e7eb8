// Stand-in for the Wellemex editor shell (Wellemex.App.Editor): the base of an editor's view models.
using System.Reactive.Disposables;
using ReactiveUI;
using Splat;
using Wellemex.App.Editor.Contracts;

namespace Wellemex.App.Editor.ViewModels
{
	// The services registered in Splat's Locator when the view model is made.
	public class EditorServices
	{
		public ICadService Cad { get; } = Locator.Current.GetService<ICadService>();

		public IModelService Model { get; } = Locator.Current.GetService<IModelService>();

		public IMenuService Menu { get; } = Locator.Current.GetService<IMenuService>();

		public IKeyboardService Keyboard { get; } = Locator.Current.GetService<IKeyboardService>();
	}

	public class ViewModelBase : ReactiveObject
	{
		public EditorServices Services { get; } = new EditorServices();

		public CompositeDisposable Disposables { get; } = new CompositeDisposable();

		// Change notification of [Reactive] properties (the woven setters call it): ReactiveUI's, which
		// WhenAnyValue observes.
		protected void OnPropertyChanged(string propertyName)
		{
			this.RaisePropertyChanged(propertyName);
		}
	}
}
