// Stand-in for the Wellemex editor shell (Wellemex.App.Editor): services over WPF.
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Windows;
using System.Windows.Input;
using Wellemex.App.Editor.Contracts;
using Wellemex.Wpf.Controls.Contracts;

namespace Wellemex.Wpf.Controls.Services
{
	// The keys pressed in the elements it is attached to, as virtual-key codes.
	public class KeyboardService : IKeyboardService
	{
		private readonly Subject<VirtualKeys> _KeyPressed = new Subject<VirtualKeys>();

		public IObservable<VirtualKeys> KeyPressed
		{
			get { return _KeyPressed.AsObservable(); }
		}

		public void Attach(UIElement element)
		{
			element.KeyDown += (s, e) => _KeyPressed.OnNext((VirtualKeys)KeyInterop.VirtualKeyFromKey(e.Key));
		}
	}
}
