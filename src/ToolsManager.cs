/*
 * Builds a registry of tool instances keyed by lower-cased name, first filled by the static
 * constructor and rebuilt on each reloading call. Tools listed in the tools section are created by
 * reflection first. Concrete ITool types found in dynamically compiled code assemblies are then
 * created, sorted by name and written into the same dictionary, so one of them replaces a
 * configured tool with the same lower-cased name. Last, each assembly in the assemblies section is
 * loaded and registered for type resolution.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web.Compilation;

using Telerik.Framework;
using Telerik.Utilities;
using Telerik.Framework.Configuration;
using Telerik.Framework.Resources;

namespace Telerik
{
	/// <summary>
	/// This class serves to laod all the module definitions from the
	/// web.config. Tools are any classes which implement ITool interface,
	/// or derived from the Tool class.
	/// </summary>
    public static class ToolsManager
    {
        /// <summary>
        /// Set only after a full load completes, and read only when a caller passes reload as
        /// false.
        /// </summary>
        private static bool loaded;
		// A local object for lock synchronization.
		private static object syncRoot = new Object();
        private static Dictionary<string, ITool> tools = new Dictionary<string, ITool>();

        /// <summary>
        /// An exception thrown while loading here surfaces as a TypeInitializationException the
        /// first time the class is used.
        /// </summary>
        static ToolsManager()
        {
            ToolsManager.LoadTools();
        }

        public static IDictionary<string, ITool> Tools
        {
            get
            {
                return tools;
            }
        }

        /// <summary>
        /// Loads all the tools into internal dictionaries
        /// </summary>
        public static void LoadTools()
        {
            // Passes true, so every call clears and rebuilds the dictionary.
            ToolsManager.LoadTools(true);
        }

        /// <summary>
        /// Loades all the tools into internal dictionaries
        /// </summary>
        public static void LoadTools(bool reload)
        {
            // With reload false, an earlier completed load is kept. This check is made before
            // taking the lock.
            if (!reload && loaded)
            {
                return;
            }
            ITool t = null;

            lock (syncRoot)
            {
                //clear the current cache
                tools.Clear();

                foreach (ToolElement tl in ConfigHelper.Handler.Tools)
                {
                    t = null;
                    // Returns null when the configured name cannot be resolved. That entry is then
                    // only logged, never thrown.
                    Type toolType = Type.GetType(tl.Type);

                    if (toolType != null)
                    {
                        try
                        {
                            // A constructor failure, or an InvalidCastException when the type does
                            // not implement ITool, is caught below, and the tool is skipped.
                            t = (ITool)Activator.CreateInstance(toolType);
                        }
                        catch (Exception ex)
                        {
                            // The failure is logged only when unrestricted file IO permission is
                            // granted. Otherwise it is dropped without a trace.
                            if (System.Security.SecurityManager.IsGranted(new System.Security.Permissions.FileIOPermission(System.Security.Permissions.PermissionState.Unrestricted)))
                            {
                                Log.Exception(toolType, Messages.ErrorLoadingModule, ex);
                            }
                        }
                    }
                    else
                    {
                        if (System.Security.SecurityManager.IsGranted(new System.Security.Permissions.FileIOPermission(System.Security.Permissions.PermissionState.Unrestricted)))
                        {
                            string message = String.Format(Messages.CannotLoadModule, tl.Type);
                            ConfigurationErrorsException exception = new ConfigurationErrorsException(message);
                            Log.Exception(toolType, Messages.ErrorLoadingModule, exception);
                        }
                    }

                    // t is non-null only after a successful CreateInstance, so toolType is
                    // non-null here.
                    if (t != null)
                    {
                        // Ensure that modules assemblies will be accessible from web applications
                        // not containing these modules (e.g. SDK)
                        TypeResolutionService.RegisterAssembly(toolType.Assembly.GetName());

                        // Lower-casing makes names such as "Editor" and "editor" share one slot; a
                        // later entry overwrites an earlier one.
                        tools[t.Name.ToLower()] = t;
                    }
                }

                List<ITool> list = new List<ITool>();
                //pick up any additional dynamically compiled tools that are in the App_Code folder
                if (BuildManager.CodeAssemblies != null)
                {
                    foreach (System.Reflection.Assembly assembly in BuildManager.CodeAssemblies)
                    {
                        foreach (Type type in assembly.GetTypes())
                        {
                            foreach (Type interfaceType in type.GetInterfaces())
                            {
                                // GetInterfaces includes inherited interfaces. The break stops a
                                // type from being added twice.
                                if (interfaceType.Equals(typeof(ITool)) && !type.IsAbstract)
                                {
                                    // Requires a public parameterless constructor. An exception
                                    // here is not caught, so the load stops with the dictionary
                                    // only partly filled and loaded unchanged.
                                    list.Add((ITool)Activator.CreateInstance(type));
                                    break;
                                }
                            }
                        }
                    }
                }
                // Culture-sensitive name order. When two names differ only by case, the one sorted
                // later wins the shared lower-cased key below.
                list.Sort(delegate(ITool tool1, ITool tool2)
                {
                    return tool1.Name.CompareTo(tool2.Name);
                });

                foreach (ITool tool in list)
                {
                    // Overwrites any configured tool with the same lower-cased name.
                    tools[tool.Name.ToLower()] = tool;
                }

                #region Now load the assembly definitions from the config
                //now every assembly in the assemblies section should be resolved
                foreach (TypeResolutionElement e in ConfigHelper.Handler.Assemblies)
                {
                    // An assembly name that cannot be loaded throws here uncaught, so loaded stays
                    // false.
                    System.Reflection.Assembly assembly = System.Reflection.Assembly.Load(e.Name);
                    TypeResolutionService.RegisterAssembly(assembly.GetName());
                }
                #endregion

                loaded = true;
            }
        }

        public static ICollection<ITool> GetToolsValues()
        {
            // Returns the dictionary's live value collection, which changes when the tools are
            // reloaded.
            return tools.Values;
        }
    }
}
