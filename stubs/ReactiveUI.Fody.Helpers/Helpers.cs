// Stand-in for ReactiveUI.Fody's helpers (ReactiveUI.Fody.Helpers), which NuGet does not serve here.
// [Reactive] properties are woven by PropertyChanged.Fody instead (FodyWeavers.xml of the project that uses them):
// their setters call the view model's OnPropertyChanged, which raises ReactiveUI's change notification.
// [ObservableAsProperty] getter-only properties are fed by ToPropertyEx, which writes the property's backing field.
using System;
using System.Linq.Expressions;
using System.Reactive.Concurrency;
using System.Reflection;

namespace ReactiveUI.Fody.Helpers
{
	// Marks a read/write property whose changes are notified (woven).
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class ReactiveAttribute : Attribute
	{
	}

	// Marks a getter-only property whose value comes from an observable through ToPropertyEx.
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class ObservableAsPropertyAttribute : Attribute
	{
	}

	public static class ObservableAsPropertyExtensions
	{
		// Each value of item becomes the value of source's [ObservableAsProperty] property, and its change is notified.
		public static ObservableAsPropertyHelper<TRet> ToPropertyEx<TObj, TRet>(this IObservable<TRet> item, TObj source,
			Expression<Func<TObj, TRet>> property) where TObj : ReactiveObject
		{
			MemberInfo member = ((MemberExpression)property.Body).Member;
			FieldInfo field = member.DeclaringType.GetField("<" + member.Name + ">k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic);
			// This stub applies values on ImmediateScheduler, while ReactiveUI's ToPropertyEx
			// defaults to RxApp.MainThreadScheduler.
			return new ObservableAsPropertyHelper<TRet>(item, value =>
			{
				field.SetValue(source, value);
				source.RaisePropertyChanged(member.Name);
			}, default(TRet), false, ImmediateScheduler.Instance);
		}
	}
}
