// Stand-in for MvvmCross 3's binding engine (Cirrious.MvvmCross.Binding.Bindings): the "Swiss"
// binding text ("Text Name; Click Command, Mode=TwoWay, Converter=X"), source paths followed through
// INotifyPropertyChanged, value converters found by name, the built-in property and event targets,
// and the full binding that joins a source path to a target.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Bindings.Target;
using Cirrious.MvvmCross.Binding.Bindings.Target.Construction;

namespace Cirrious.MvvmCross.Binding.Bindings
{
	public class MvxBindingDescription
	{
		public string TargetName { get; set; }
		public string SourcePath { get; set; }
		public MvxBindingMode Mode { get; set; }
		public string Converter { get; set; }
		public string ConverterParameter { get; set; }
		public string FallbackValue { get; set; }

		/// <summary>Parses "Target Path, Key=Value, ..." clauses separated by ';'.</summary>
		public static List<MvxBindingDescription> Parse(string text)
		{
			var result = new List<MvxBindingDescription>();
			// Clauses and options are split at every ';' and ',', so a quoted ConverterParameter
			// or FallbackValue that contains either character breaks apart here, unlike the
			// MvvmCross Swiss parser, which respects quotes.
			foreach (var clause in text.Split(';').Select(c => c.Trim()).Where(c => c.Length > 0))
			{
				var parts = clause.Split(',').Select(p => p.Trim()).ToArray();
				var head = parts[0].Split(new[] { ' ', '\t', '\n', '\r' }, 2, StringSplitOptions.RemoveEmptyEntries);
				var description = new MvxBindingDescription
				{
					TargetName = head[0],
					SourcePath = head.Length > 1 ? head[1].Trim() : "."
				};
				foreach (var option in parts.Skip(1))
				{
					var pair = option.Split(new[] { '=' }, 2);
					var value = pair.Length > 1 ? pair[1].Trim().Trim('\'', '"') : "";
					switch (pair[0].Trim())
					{
						case "Mode":
							description.Mode = (MvxBindingMode)Enum.Parse(typeof(MvxBindingMode), value);
							break;
						case "Converter":
							description.Converter = value;
							break;
						case "ConverterParameter":
							description.ConverterParameter = value;
							break;
						case "FallbackValue":
							description.FallbackValue = value;
							break;
						default:
							throw new FormatException("Unknown binding option in: " + clause);
					}
				}
				result.Add(description);
			}
			return result;
		}
	}

	/// <summary>Follows a dotted property path from a root, re-subscribing as the objects along it change.</summary>
	public class MvxPathObserver : IDisposable
	{
		private readonly string[] _parts;
		private readonly Action _changed;
		private readonly List<Tuple<INotifyPropertyChanged, PropertyChangedEventHandler>> _subscriptions = new List<Tuple<INotifyPropertyChanged, PropertyChangedEventHandler>>();
		private readonly object _root;

		public MvxPathObserver(object root, string path, Action changed)
		{
			_root = root;
			// Only dotted property names are followed; an indexed step such as Items[0], which
			// MvvmCross source paths accept, reaches FindProperty as a plain name and fails.
			_parts = path == "." || path == "" ? new string[0] : path.Split('.');
			_changed = changed;
			Subscribe();
		}

		public object Value
		{
			get
			{
				var current = _root;
				foreach (var part in _parts)
				{
					if (current == null)
						return null;
					current = FindProperty(current.GetType(), part).GetValue(current);
				}
				return current;
			}
		}

		/// <summary>Writes the path's last property (two-way bindings).</summary>
		public void SetValue(object value)
		{
			if (_parts.Length == 0)
				return;
			var owner = _root;
			foreach (var part in _parts.Take(_parts.Length - 1))
			{
				if (owner == null)
					return;
				owner = FindProperty(owner.GetType(), part).GetValue(owner);
			}
			if (owner == null)
				return;
			var property = FindProperty(owner.GetType(), _parts[_parts.Length - 1]);
			if (property.CanWrite)
				property.SetValue(owner, MvxValueConversion.To(value, property.PropertyType));
		}

		private void Subscribe()
		{
			var current = _root;
			for (var i = 0; i < _parts.Length && current != null; i++)
			{
				var name = _parts[i];
				var notifier = current as INotifyPropertyChanged;
				if (notifier != null)
				{
					PropertyChangedEventHandler handler = (s, e) =>
					{
						if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name)
						{
							Unsubscribe();
							Subscribe();
							_changed();
						}
					};
					// The source keeps a strong reference to this handler, and so to the observer,
					// until Unsubscribe runs, whereas MvvmCross subscribes to PropertyChanged
					// weakly.
					notifier.PropertyChanged += handler;
					_subscriptions.Add(Tuple.Create(notifier, handler));
				}
				current = FindProperty(current.GetType(), name).GetValue(current);
			}
		}

		private void Unsubscribe()
		{
			foreach (var subscription in _subscriptions)
				subscription.Item1.PropertyChanged -= subscription.Item2;
			_subscriptions.Clear();
		}

		public void Dispose()
		{
			Unsubscribe();
		}

		/// <summary>The most derived public property of that name (a 'new' property hides its base's).</summary>
		public static PropertyInfo FindProperty(Type type, string name)
		{
			for (var t = type; t != null; t = t.BaseType)
			{
				var property = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (property != null)
					return property;
			}
			// A missing property throws here; MvvmCross instead traces a warning and the binding
			// carries on.
			throw new MissingMemberException(type.FullName, name);
		}
	}

	public static class MvxValueConversion
	{
		/// <summary>Fits a value to a property type: text for strings, defaults for null value types, else Convert.</summary>
		public static object To(object value, Type type)
		{
			if (type == typeof(string))
				return value == null ? null : Convert.ToString(value, CultureInfo.CurrentCulture);
			if (value == null)
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value))
				return value;
			var underlying = Nullable.GetUnderlyingType(type) ?? type;
			if (underlying == typeof(Android.Views.ViewStates) && value is bool)
				return (bool)value ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
			if (underlying.IsEnum)
				return Enum.Parse(underlying, value.ToString());
			return Convert.ChangeType(value, underlying, CultureInfo.InvariantCulture);
		}

		private static readonly Dictionary<string, IMvxValueConverter> Converters = new Dictionary<string, IMvxValueConverter>();

		/// <summary>The converter class named "&lt;name&gt;ValueConverter" in the loaded assemblies.</summary>
		public static IMvxValueConverter FindConverter(string name)
		{
			lock (Converters)
			{
				IMvxValueConverter converter;
				if (!Converters.TryGetValue(name, out converter))
				{
					var type = AppDomain.CurrentDomain.GetAssemblies()
						.SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
						.FirstOrDefault(t => t.Name == name + "ValueConverter" && typeof(IMvxValueConverter).IsAssignableFrom(t) && !t.IsAbstract);
					// An unknown name throws here; MvvmCross's converter lookup traces a warning
					// and the binding goes ahead without a converter.
					if (type == null)
						throw new InvalidOperationException("No value converter named " + name);
					converter = (IMvxValueConverter)Activator.CreateInstance(type);
					Converters[name] = converter;
				}
				return converter;
			}
		}
	}

	/// <summary>A view property set by name; two-way when the view has a "&lt;Name&gt;Changed" or "&lt;Name&gt;Change" event.</summary>
	public class MvxPropertyTargetBinding : MvxTargetBinding
	{
		private readonly PropertyInfo _property;
		private EventInfo _changeEvent;
		private Delegate _handler;

		public MvxPropertyTargetBinding(object target, PropertyInfo property) : base(target)
		{
			_property = property;
		}

		public override Type TargetType
		{
			get { return _property.PropertyType; }
		}

		public override MvxBindingMode DefaultMode
		{
			get { return ChangeEvent != null ? MvxBindingMode.TwoWay : MvxBindingMode.OneWay; }
		}

		private EventInfo ChangeEvent
		{
			get
			{
				var type = Target.GetType();
				return type.GetEvent(_property.Name + "Changed") ?? type.GetEvent(_property.Name + "Change");
			}
		}

		public override void SetValue(object value)
		{
			var converted = MvxValueConversion.To(value, _property.PropertyType);
			if (!Equals(_property.GetValue(Target), converted))
				_property.SetValue(Target, converted);
		}

		public override void SubscribeToEvents()
		{
			_changeEvent = ChangeEvent;
			if (_changeEvent == null)
				return;
			var method = typeof(MvxPropertyTargetBinding).GetMethod("OnTargetChanged", BindingFlags.NonPublic | BindingFlags.Instance);
			_handler = Delegate.CreateDelegate(_changeEvent.EventHandlerType, this, method);
			_changeEvent.AddEventHandler(Target, _handler);
		}

		private void OnTargetChanged(object sender, EventArgs e)
		{
			FireValueChanged(_property.GetValue(Target));
		}

		protected override void Dispose(bool isDisposing)
		{
			if (_handler != null)
				_changeEvent.RemoveEventHandler(Target, _handler);
			_handler = null;
		}
	}

	/// <summary>A view event (Click ...) that executes the bound command.</summary>
	public class MvxEventCommandTargetBinding : MvxTargetBinding
	{
		private readonly EventInfo _event;
		private readonly Delegate _handler;
		private ICommand _command;

		public MvxEventCommandTargetBinding(object target, EventInfo targetEvent) : base(target)
		{
			_event = targetEvent;
			var method = typeof(MvxEventCommandTargetBinding).GetMethod("OnEvent", BindingFlags.NonPublic | BindingFlags.Instance);
			_handler = Delegate.CreateDelegate(_event.EventHandlerType, this, method);
			_event.AddEventHandler(target, _handler);
		}

		public override Type TargetType
		{
			get { return typeof(ICommand); }
		}

		public override void SetValue(object value)
		{
			_command = value as ICommand;
		}

		private void OnEvent(object sender, EventArgs e)
		{
			if (_command != null && _command.CanExecute(null))
				_command.Execute(null);
		}

		protected override void Dispose(bool isDisposing)
		{
			_event.RemoveEventHandler(Target, _handler);
		}
	}

	/// <summary>
	/// One clause of an MvxBind: follows the source path in the data context and keeps the target in
	/// step, on the main thread; in two-way mode writes the target's changes back to the source.
	/// </summary>
	public class MvxFullBinding : IMvxUpdateableBinding
	{
		private readonly MvxBindingDescription _description;
		private readonly IMvxTargetBinding _target;
		private readonly MvxBindingMode _mode;
		private MvxPathObserver _source;
		private bool _updatingTarget;

		public MvxFullBinding(object view, MvxBindingDescription description)
		{
			_description = description;
			_target = CreateTargetBinding(view, description.TargetName);
			_mode = description.Mode == MvxBindingMode.Default ? _target.DefaultMode : description.Mode;
			if (_mode == MvxBindingMode.TwoWay || _mode == MvxBindingMode.OneWayToSource)
			{
				_target.SubscribeToEvents();
				_target.ValueChanged += OnTargetChanged;
			}
		}

		private static IMvxTargetBinding CreateTargetBinding(object view, string name)
		{
			IMvxTargetBindingFactoryRegistry registry;
			IMvxTargetBinding binding;
			if (Mvx.TryResolve(out registry) && registry.TryCreateBinding(view, name, out binding))
				return binding;
			var type = view.GetType();
			for (var t = type; t != null; t = t.BaseType)
			{
				var property = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (property != null && property.CanWrite)
					return new MvxPropertyTargetBinding(view, property);
			}
			var targetEvent = type.GetEvent(name);
			if (targetEvent != null)
				return new MvxEventCommandTargetBinding(view, targetEvent);
			// A view with no matching custom binding, writable property or event throws in this
			// stub; MvvmCross traces a warning and skips that binding.
			throw new MissingMemberException(type.FullName, name);
		}

		public object DataContext
		{
			set
			{
				if (_source != null)
					_source.Dispose();
				_source = null;
				if (value == null)
					return;
				_source = new MvxPathObserver(value, _description.SourcePath, OnSourceChanged);
				if (_mode == MvxBindingMode.OneWayToSource)
					return;
				UpdateTarget(_source);
			}
		}

		private void OnSourceChanged()
		{
			if (_mode == MvxBindingMode.OneTime || _mode == MvxBindingMode.OneWayToSource)
				return;
			var source = _source;
			Mvx.Resolve<IMvxMainThreadDispatcher>().RequestMainThreadAction(() => UpdateTarget(source));
		}

		private void UpdateTarget(MvxPathObserver source)
		{
			if (source != _source)
				return;
			object value;
			try
			{
				value = source.Value;
				if (_description.Converter != null)
					value = MvxValueConversion.FindConverter(_description.Converter).Convert(value, _target.TargetType, _description.ConverterParameter, CultureInfo.CurrentUICulture);
			}
			catch (Exception e)
			{
				// The fallback is used only when reading or converting throws; a null partway
				// along the path gives null here, whereas MvvmCross applies FallbackValue when the
				// source cannot be resolved.
				if (_description.FallbackValue == null)
					throw new InvalidOperationException("Binding " + _description.TargetName + " " + _description.SourcePath + " failed", e);
				value = _description.FallbackValue;
			}
			_updatingTarget = true;
			try
			{
				_target.SetValue(value);
			}
			finally
			{
				_updatingTarget = false;
			}
		}

		private void OnTargetChanged(object sender, MvxTargetChangedEventArgs e)
		{
			if (_updatingTarget || _source == null)
				return;
			var value = e.Value;
			if (_description.Converter != null)
				value = MvxValueConversion.FindConverter(_description.Converter).ConvertBack(value, typeof(object), _description.ConverterParameter, CultureInfo.CurrentUICulture);
			_source.SetValue(value);
		}

		public void Dispose()
		{
			if (_source != null)
				_source.Dispose();
			_source = null;
			_target.ValueChanged -= OnTargetChanged;
			_target.Dispose();
		}
	}
}
