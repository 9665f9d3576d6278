// Stand-in for MvvmCross 3's Cirrious.CrossCore.IoC type-registration extensions
// (CreatableTypes().EndingWith().AsInterfaces().RegisterAsLazySingleton()).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Cirrious.CrossCore.IoC
{
	public class ServiceTypeAndImplementationTypePair
	{
		public ServiceTypeAndImplementationTypePair(List<Type> serviceTypes, Type implementationType)
		{
			ServiceTypes = serviceTypes;
			ImplementationType = implementationType;
		}

		public List<Type> ServiceTypes { get; private set; }
		public Type ImplementationType { get; private set; }
	}

	public static class MvxTypeExtensions
	{
		/// <summary>Non-abstract classes of the assembly that have a public constructor.</summary>
		public static IEnumerable<Type> CreatableTypes(this Assembly assembly)
		{
			return assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && t.GetConstructors().Any());
		}

		public static IEnumerable<Type> EndingWith(this IEnumerable<Type> types, string endingWith)
		{
			return types.Where(t => t.Name.EndsWith(endingWith));
		}

		public static IEnumerable<ServiceTypeAndImplementationTypePair> AsInterfaces(this IEnumerable<Type> types)
		{
			return types.Select(t => new ServiceTypeAndImplementationTypePair(t.GetInterfaces().ToList(), t));
		}

		/// <summary>One instance per implementation, built on the first resolve of any of its interfaces.</summary>
		public static void RegisterAsLazySingleton(this IEnumerable<ServiceTypeAndImplementationTypePair> pairs)
		{
			foreach (var pair in pairs)
			{
				var implementation = pair.ImplementationType;
				var instance = new Lazy<object>(() => Mvx.IocConstruct(implementation));
				foreach (var serviceType in pair.ServiceTypes)
					Mvx.RegisterSingleton(serviceType, () => instance.Value);
			}
		}
	}
}
