// Stand-in for MvvmCross 3's Cirrious.CrossCore.Mvx: the IoC container the app resolves its services from.
// A working container: singletons by instance or lazy factory, and constructor injection from registered types.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Cirrious.CrossCore
{
	public static class Mvx
	{
		private static readonly object Lock = new object();
		private static readonly Dictionary<Type, Func<object>> Factories = new Dictionary<Type, Func<object>>();

		public static T Resolve<T>() where T : class
		{
			return (T)Resolve(typeof(T));
		}

		public static object Resolve(Type type)
		{
			object result;
			if (!TryResolve(type, out result))
				throw new InvalidOperationException("Failed to resolve type " + type.FullName);
			return result;
		}

		public static bool CanResolve<T>() where T : class
		{
			return CanResolve(typeof(T));
		}

		public static bool CanResolve(Type type)
		{
			lock (Lock) return Factories.ContainsKey(type);
		}

		public static bool TryResolve<T>(out T resolved) where T : class
		{
			object result;
			var found = TryResolve(typeof(T), out result);
			resolved = (T)result;
			return found;
		}

		public static T GetSingleton<T>() where T : class
		{
			return Resolve<T>();
		}

		public static void RegisterSingleton<T>(T instance) where T : class
		{
			RegisterSingleton(typeof(T), () => instance);
		}

		/// <summary>The factory runs once, on the first resolve.</summary>
		public static void RegisterSingleton<T>(Func<T> factory) where T : class
		{
			RegisterSingleton(typeof(T), factory);
		}

		public static void RegisterSingleton(Type type, Func<object> factory)
		{
			var lazy = new Lazy<object>(factory);
			lock (Lock) Factories[type] = () => lazy.Value;
		}

		/// <summary>Builds type with the public constructor whose parameters can all be resolved.</summary>
		public static object IocConstruct(Type type)
		{
			foreach (var ctor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
			{
				var parameters = ctor.GetParameters();
				var args = new object[parameters.Length];
				var ok = true;
				for (var i = 0; i < parameters.Length && ok; i++)
					ok = TryResolve(parameters[i].ParameterType, out args[i]);
				if (ok)
					return ctor.Invoke(args);
			}
			throw new InvalidOperationException("Failed to construct " + type.FullName);
		}

		private static bool TryResolve(Type type, out object resolved)
		{
			Func<object> factory;
			lock (Lock) Factories.TryGetValue(type, out factory);
			resolved = factory != null ? factory() : null;
			return factory != null;
		}
	}
}
