// Stand-in for MvvmCross 3's Cirrious.MvvmCross.ViewModels: application, view models, navigation
// requests, the view-model loader, commands and the navigation serializer.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Input;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.IoC;
using Cirrious.MvvmCross.Views;

namespace Cirrious.MvvmCross.ViewModels
{
	public interface IMvxApplication
	{
		void Initialize();
	}

	public interface IMvxAppStart
	{
		void Start(object hint = null);
	}

	public class MvxAppStart<TViewModel> : IMvxAppStart where TViewModel : IMvxViewModel
	{
		public void Start(object hint = null)
		{
			Mvx.Resolve<IMvxViewDispatcher>().ShowViewModel(MvxViewModelRequest.GetDefaultRequest(typeof(TViewModel)));
		}
	}

	public abstract class MvxApplication : IMvxApplication
	{
		public virtual void Initialize()
		{
		}

		protected IEnumerable<Type> CreatableTypes()
		{
			return GetType().GetTypeInfo().Assembly.CreatableTypes();
		}

		protected void RegisterAppStart<TViewModel>() where TViewModel : IMvxViewModel
		{
			Mvx.RegisterSingleton<IMvxAppStart>(new MvxAppStart<TViewModel>());
		}
	}

	public interface IMvxViewModel : INotifyPropertyChanged
	{
		void Start();
	}

	public abstract class MvxViewModel : IMvxViewModel
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public virtual void Start()
		{
		}

		protected void RaisePropertyChanged<T>(Expression<Func<T>> property)
		{
			RaisePropertyChanged(((MemberExpression)property.Body).Member.Name);
		}

		/// <summary>
		/// Handlers run on the calling thread in this stub, whereas MvvmCross's MvxViewModel by
		/// default raises PropertyChanged through the main-thread dispatcher.
		/// </summary>
		protected void RaisePropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

		protected void InvokeOnMainThread(Action action)
		{
			Mvx.Resolve<IMvxMainThreadDispatcher>().RequestMainThreadAction(action);
		}

		protected bool ShowViewModel<TViewModel>(object parameterValuesObject = null) where TViewModel : IMvxViewModel
		{
			return ShowViewModel(typeof(TViewModel), parameterValuesObject);
		}

		/// <summary>The anonymous object's properties become the request's named text parameters.</summary>
		protected bool ShowViewModel(Type viewModelType, object parameterValuesObject = null)
		{
			var request = new MvxViewModelRequest(viewModelType, MvxBundle.FromObject(parameterValuesObject));
			return Mvx.Resolve<IMvxViewDispatcher>().ShowViewModel(request);
		}
	}

	public interface IMvxBundle
	{
		IDictionary<string, string> Data { get; }
	}

	public class MvxBundle : IMvxBundle
	{
		public MvxBundle(IDictionary<string, string> data = null)
		{
			Data = data ?? new Dictionary<string, string>();
		}

		public IDictionary<string, string> Data { get; private set; }

		public static MvxBundle FromObject(object values)
		{
			var data = new Dictionary<string, string>();
			if (values != null)
				foreach (var property in values.GetType().GetProperties())
				{
					var value = property.GetValue(values);
					data[property.Name] = value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
				}
			return new MvxBundle(data);
		}
	}

	public class MvxViewModelRequest
	{
		public MvxViewModelRequest()
		{
		}

		public MvxViewModelRequest(Type viewModelType, IMvxBundle parameterBundle)
		{
			ViewModelType = viewModelType;
			ParameterValues = parameterBundle == null ? new Dictionary<string, string>() : parameterBundle.Data;
		}

		public Type ViewModelType { get; set; }
		public IDictionary<string, string> ParameterValues { get; set; }

		public static MvxViewModelRequest GetDefaultRequest(Type viewModelType)
		{
			return new MvxViewModelRequest(viewModelType, null);
		}
	}

	public interface IMvxViewModelLoader
	{
		IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState);
	}

	/// <summary>
	/// Builds the view model through the container, then calls each public Init with the request's
	/// parameters matched by name (missing ones get the parameter's default), then Start.
	/// </summary>
	public class MvxViewModelLoader : IMvxViewModelLoader
	{
		/// <summary>
		/// savedState is ignored in this stub; MvvmCross also passes it to the view model's
		/// ReloadState methods between the Init calls and Start.
		/// </summary>
		public IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState)
		{
			var viewModel = (IMvxViewModel)Mvx.IocConstruct(request.ViewModelType);
			var values = request.ParameterValues ?? new Dictionary<string, string>();
			foreach (var init in request.ViewModelType.GetMethods().Where(m => m.Name == "Init" && !m.IsStatic))
			{
				var args = init.GetParameters().Select(p => ReadParameter(p, values)).ToArray();
				init.Invoke(viewModel, args);
			}
			viewModel.Start();
			return viewModel;
		}

		/// <summary>
		/// Each parameter is built from its own text entry alone, so an Init that takes one object
		/// parameter gets null or throws here, while MvvmCross fills that object's properties from
		/// the bundle.
		/// </summary>
		private static object ReadParameter(ParameterInfo parameter, IDictionary<string, string> values)
		{
			string text;
			if (!values.TryGetValue(parameter.Name, out text) || text == null)
			{
				if (parameter.HasDefaultValue)
					return parameter.DefaultValue;
				return parameter.ParameterType.IsValueType ? Activator.CreateInstance(parameter.ParameterType) : null;
			}
			return Convert.ChangeType(text, parameter.ParameterType, CultureInfo.InvariantCulture);
		}
	}

	public class MvxCommand : ICommand
	{
		private readonly Action _execute;

		public MvxCommand(Action execute)
		{
			_execute = execute;
		}

		public event EventHandler CanExecuteChanged;

		/// <summary>
		/// Always true, and CanExecuteChanged is never raised in this stub, unlike MvvmCross's
		/// MvxCommand, which takes an optional canExecute and raises the event from
		/// RaiseCanExecuteChanged.
		/// </summary>
		public bool CanExecute(object parameter)
		{
			return true;
		}

		public void Execute(object parameter)
		{
			_execute();
		}
	}

	public class MvxCommand<T> : ICommand
	{
		private readonly Action<T> _execute;

		public MvxCommand(Action<T> execute)
		{
			_execute = execute;
		}

		public event EventHandler CanExecuteChanged;

		/// <summary>
		/// Likewise always true here, while MvvmCross's MvxCommand&lt;T&gt; can take a canExecute.
		/// </summary>
		public bool CanExecute(object parameter)
		{
			return true;
		}

		public void Execute(object parameter)
		{
			_execute((T)parameter);
		}
	}

	public interface IMvxTextSerializer
	{
		string SerializeObject(object toSerialise);
		T DeserializeObject<T>(string inputText);
	}

	public interface IMvxNavigationSerializer
	{
		IMvxTextSerializer Serializer { get; }
	}

	/// <summary>Serializes navigation requests with the registered JSON converter.</summary>
	public class MvxNavigationSerializer : IMvxNavigationSerializer
	{
		public MvxNavigationSerializer(IMvxTextSerializer serializer)
		{
			Serializer = serializer;
		}

		public IMvxTextSerializer Serializer { get; private set; }
	}
}

namespace Cirrious.MvvmCross.Views
{
	using Cirrious.MvvmCross.ViewModels;

	/// <summary>Registered by the platform: shows a view-model request (through its presenter).</summary>
	public interface IMvxViewDispatcher
	{
		bool ShowViewModel(MvxViewModelRequest request);
	}
}
