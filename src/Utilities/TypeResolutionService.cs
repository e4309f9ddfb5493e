using System;
using System.Collections.Generic;
using System.Reflection;

namespace Telerik.Utilities
{
    /// <summary>
    /// Resolves types from their names: assembly qualified names through the runtime,
    /// full names from the registered assemblies and then from those loaded in the application domain.
    /// </summary>
    public static class TypeResolutionService
    {
        private static readonly List<AssemblyName> assemblies = new List<AssemblyName>();

        /// <summary>
        /// Registers an assembly whose types are resolved by their full names.
        /// </summary>
        /// <param name="assemblyName">The name of the assembly.</param>
        public static void RegisterAssembly(AssemblyName assemblyName)
        {
            lock (assemblies)
            {
                if (!assemblies.Exists(delegate(AssemblyName name) { return name.FullName == assemblyName.FullName; }))
                {
                    assemblies.Add(assemblyName);
                }
            }
        }

        /// <summary>
        /// Resolves the type with the specified name.
        /// </summary>
        /// <param name="typeName">The assembly qualified or full name of the type.</param>
        /// <param name="throwOnError">Whether to throw when the type is not found.</param>
        /// <returns>The type, or null when it is not found and <paramref name="throwOnError"/> is false.</returns>
        public static Type ResolveType(string typeName, bool throwOnError)
        {
            Type type = Type.GetType(typeName, false);
            if (type == null)
            {
                List<Assembly> candidates = new List<Assembly>();
                lock (assemblies)
                {
                    foreach (AssemblyName name in assemblies)
                    {
                        candidates.Add(Assembly.Load(name));
                    }
                }
                candidates.AddRange(AppDomain.CurrentDomain.GetAssemblies());

                foreach (Assembly assembly in candidates)
                {
                    type = assembly.GetType(typeName, false);
                    if (type != null)
                    {
                        break;
                    }
                }
            }

            if (type == null && throwOnError)
            {
                throw new TypeLoadException(String.Format("The type \"{0}\" cannot be resolved.", typeName));
            }

            return type;
        }
    }
}
