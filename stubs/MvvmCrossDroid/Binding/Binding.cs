// Stand-in for MvvmCross 3's binding contracts (Cirrious.MvvmCross.Binding): binding modes, target
// bindings and their base classes, the registry of custom target-binding factories, and the
// binding context that a view (activity, fragment, list item) binds through.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cirrious.MvvmCross.Binding
{
	public enum MvxBindingMode
	{
		Default,
		TwoWay,
		OneWay,
		OneTime,
		OneWayToSource
	}
}

namespace Cirrious.MvvmCross.Binding.Bindings.Target
{
	public class MvxTargetChangedEventArgs : EventArgs
	{
		public MvxTargetChangedEventArgs(object value)
		{
			Value = value;
		}

		public object Value { get; private set; }
	}

	/// <summary>The view side of one binding: takes source values, and in two-way mode reports the view's changes.</summary>
	public interface IMvxTargetBinding : IDisposable
	{
		Type TargetType { get; }
		MvxBindingMode DefaultMode { get; }
		void SetValue(object value);
		void SubscribeToEvents();
		event EventHandler<MvxTargetChangedEventArgs> ValueChanged;
	}

	public abstract class MvxTargetBinding : IMvxTargetBinding
	{
		protected MvxTargetBinding(object target)
		{
			Target = target;
		}

		protected object Target { get; private set; }

		public abstract Type TargetType { get; }

		public virtual MvxBindingMode DefaultMode
		{
			get { return MvxBindingMode.OneWay; }
		}

		public abstract void SetValue(object value);

		public virtual void SubscribeToEvents()
		{
		}

		public event EventHandler<MvxTargetChangedEventArgs> ValueChanged;

		protected void FireValueChanged(object newValue)
		{
			var handler = ValueChanged;
			if (handler != null)
				handler(this, new MvxTargetChangedEventArgs(newValue));
		}

		public void Dispose()
		{
			Dispose(true);
		}

		protected virtual void Dispose(bool isDisposing)
		{
		}
	}
}

namespace Cirrious.MvvmCross.Binding.Droid.Target
{
	using Cirrious.MvvmCross.Binding.Bindings.Target;

	/// <summary>Base of the app's custom bindings: SetValue hands the value and the view to SetValueImpl.</summary>
	public abstract class MvxAndroidTargetBinding : MvxTargetBinding
	{
		protected MvxAndroidTargetBinding(object target) : base(target)
		{
		}

		public override void SetValue(object value)
		{
			var target = Target;
			if (target != null)
				SetValueImpl(target, value);
		}

		protected abstract void SetValueImpl(object target, object value);
	}
}

namespace Cirrious.MvvmCross.Binding.Bindings.Target.Construction
{
	/// <summary>Custom bindings by name, for views of a given type (or a subclass).</summary>
	public interface IMvxTargetBindingFactoryRegistry
	{
		void RegisterCustomBindingFactory<TView>(string customName, Func<TView, IMvxTargetBinding> creator) where TView : class;
		bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding);
	}

	public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
	{
		private readonly List<Tuple<string, Type, Func<object, IMvxTargetBinding>>> _factories = new List<Tuple<string, Type, Func<object, IMvxTargetBinding>>>();

		public void RegisterCustomBindingFactory<TView>(string customName, Func<TView, IMvxTargetBinding> creator) where TView : class
		{
			_factories.Add(Tuple.Create(customName, typeof(TView), (Func<object, IMvxTargetBinding>)(view => creator((TView)view))));
		}

		public bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding)
		{
			var factory = _factories.LastOrDefault(f => f.Item1 == targetName && f.Item2.IsInstanceOfType(target));
			binding = factory == null ? null : factory.Item3(target);
			return binding != null;
		}
	}
}

namespace Cirrious.MvvmCross.Binding.BindingContext
{
	/// <summary>The data context of a view and the bindings that follow it.</summary>
	public interface IMvxBindingContext
	{
		object DataContext { get; set; }
		void RegisterBinding(IMvxUpdateableBinding binding);
		void ClearAllBindings();
	}

	/// <summary>A binding that re-reads its source when the data context changes.</summary>
	public interface IMvxUpdateableBinding : IDisposable
	{
		object DataContext { set; }
	}

	public interface IMvxBindingContextOwner
	{
		IMvxBindingContext BindingContext { get; }
	}

	public class MvxBindingContext : IMvxBindingContext
	{
		private readonly List<IMvxUpdateableBinding> _bindings = new List<IMvxUpdateableBinding>();
		private object _dataContext;

		public MvxBindingContext(object dataContext = null)
		{
			_dataContext = dataContext;
		}

		public object DataContext
		{
			get { return _dataContext; }
			set
			{
				_dataContext = value;
				foreach (var binding in _bindings.ToList())
					binding.DataContext = value;
			}
		}

		public void RegisterBinding(IMvxUpdateableBinding binding)
		{
			_bindings.Add(binding);
			binding.DataContext = _dataContext;
		}

		public void ClearAllBindings()
		{
			foreach (var binding in _bindings)
				binding.Dispose();
			_bindings.Clear();
		}
	}
}
