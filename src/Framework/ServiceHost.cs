/*
 * Holds one process-wide registry of service objects keyed by their concrete Type. Initialize
 * fills it once from the configured service list, creating each type and calling
 * IService.Initialize. Afterwards callers look services up with GetService or ContainsService, add
 * or replace entries with RegisterService, and collect web modules with GetServiceModules.
 */
#region Using Directives

using System;
using System.Reflection;
using System.Web;
using System.Collections.Generic;

using Telerik.Utilities;
using Telerik.Framework.Configuration;

#endregion

namespace Telerik.Framework
{
	/// <summary>
	/// Defines service host class which is responsible for loading and surfacing services to the clients
	/// </summary>
	public static class ServiceHost
	{
		#region Fields

		private static bool initialized;
		/// <summary>
		/// Synchronization root. Use this object as a synchronization source (lock(syncRoot)) where needed.
		/// </summary>
		public static readonly object syncRoot = new object();

		private static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
		#endregion

		/// <summary>
		/// Gets the services dictionary.
		/// </summary>
		/// <value>The services.</value>
		public static Dictionary<Type, object> Services
		{
			get
			{
				return services;
			}
		}

		#region Methods

		/// <summary>
		/// Initializes the services host from configuration sources
		/// </summary>
		public static void Initialize()
		{
			// The flag is checked once outside the lock for speed and again inside it, so
			// concurrent first callers load the services only once.
			if (!initialized)
			{
				lock (syncRoot)
				{
					if (!initialized)
					{
						services.Clear();

						bool errors = false;

						foreach (ServiceElement service in ConfigHelper.Handler.Services)
						{
							Type type = TypeResolutionService.ResolveType(service.Type, false);
							if (type != null)
							{
								// Singleton services are not created here: their public static
								// Instance property is read and the value discarded, and this loop
								// does not add them to the dictionary.
								if (typeof(ISingletonService).IsAssignableFrom(type))
								{
									PropertyInfo prop = type.GetProperty("Instance", BindingFlags.Static | BindingFlags.Public | BindingFlags.Instance);
									prop.GetValue(null, null);
								}
								else
								{
									// The type needs a public parameterless constructor, and Add
									// throws if the same type is listed twice in configuration.
									object instance = Activator.CreateInstance(type);

									services.Add(type, instance);

									IService serv = instance as IService;
									if (serv != null)
									{
										try
										{
											// A failing Initialize is logged and loading
											// continues, so the instance stays registered and one
											// bad service does not stop the others.
											serv.Initialize();
										}
										catch (Exception ex)
										{
											Telerik.Utilities.Log.Exception(ex);
											errors = true;
										}
									}
								}
							}
						}
						
						// The flag is set before the error check, so after the HttpException the
						// host still counts as initialized and later calls do not retry.
						initialized = true;

						if (errors)
							throw new HttpException("There were errors during services initialization, check the error log for details.");
					}
				}
			}
		}

		/// <summary>
		/// Gets the service instance with the specified type.
		/// </summary>
		/// <param name="type">The type of the service to obtain.</param>
		public static object GetService(Type type)
		{
			if (type == null)
				throw new ArgumentNullException("type");

			object instance;

			// A missing type yields null rather than an exception; lookup is by exact type, so
			// asking for a base class or interface finds nothing.
			services.TryGetValue(type, out instance);

			return instance;
		}

		/// <summary>
		/// Gets the service.
		/// </summary>
		public static T GetService<T>()
		{
			return (T)GetService(typeof(T));
		}

		/// <summary>
		/// Registers the service.
		/// </summary>
		/// <param name="service">The service.</param>
		public static void RegisterService(object service)
		{
			if (service == null)
				throw new ArgumentNullException("service");

			// Overwrites any entry already stored under the object's runtime type.
			services[service.GetType()] = service;
		}

		/// <summary>
		/// Determines whether [contains] [the specified type].
		/// </summary>
		/// <param name="type">The type.</param>
		public static bool ContainsService(Type type)
		{
			return services.ContainsKey(type);
		}

		public static IList<IWebModule> GetServiceModules()
		{
			List<IWebModule> modules = new List<IWebModule>();

			foreach (object service in services.Values)
			{
				IWebModule module = service as IWebModule;
				if (module != null)
					modules.Add(module);
			}

			return modules;
		}
		#endregion

	}
}
