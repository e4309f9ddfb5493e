using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Configuration.Provider;
using System.Security;
using System.Security.Permissions;
using Telerik.Caching;
using Telerik.Framework.Configuration;
using Telerik.Utilities;

namespace Telerik
{
    /// <summary>
    /// Base classes for all managers in the system.
    /// </summary>
    /// <typeparam name="T">The type of the manager's provider.</typeparam>
    public abstract class ManagerBase<T> where T : ProviderBase
    {
        #region Events

        /// <summary>
        /// Occurs when the <c>Executing</c> event of an underlying provider is raised.
        /// </summary>
        public static event EventHandler<ExecutingEventArgs> Executing;

        /// <summary>
        /// Occurs when the <c>Executed</c> event of an underlying provider is raised.
        /// </summary>
        public static event EventHandler<ExecutedEventArgs> Executed;

        /// <summary>
        /// Handles the <c>Executing</c> event of the undrelying provider of type <c>T</c>.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="args">The event args.</param>
        protected static void OnExecuting(object sender, ExecutingEventArgs args)
        {
            if (ManagerBase<T>.Executing != null)
            {
                ManagerBase<T>.Executing(sender, args);
            }
        }

        /// <summary>
        /// Handles the <c>Executed</c> event of the undrelying provider of type <c>T</c>.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="args">The event args.</param>
        protected static void OnExecuted(object sender, ExecutedEventArgs args)
        {
            // Notify for changes in the database.
            if (sender is ProviderBase)
            {
                CacheDependencyHandler.Current.Notify((ProviderBase)sender, args);
            }

            if (ManagerBase<T>.Executed != null)
            {
                ManagerBase<T>.Executed(sender, args);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the name of the default provider that has to be used for all
        /// operations of the module.
        /// </summary>
        public abstract string DefaultProvider { get; }

        /// <summary>
        /// Gets the module that is managed by the manager.
        /// </summary>
        public abstract string ModuleName { get; }

        /// <summary>
        /// Gets the collection of providers which manager have to initialize and 
        /// user in order to manage the system.
        /// </summary>
        protected abstract ProviderSettingsCollection ProvidersSettings { get; }

        /// <summary>
        /// Gets the provider used for all operations of the module.
        /// </summary>
        /// <value>The provider.</value>
        public T Provider { get { return this.provider; } }

        #endregion

        #region Ctors

        /// <summary>
        /// Default constructor.
        /// </summary>
        protected ManagerBase() : this(string.Empty) { }

        /// <summary>
        /// Constructor which initializes the manager's property <c>ManagerBase.Provider</c>.
        /// </summary>
        /// <param name="providerName">The name of the provider.</param>
        protected ManagerBase(string providerName)
        {
            Initialize();
            if (string.IsNullOrEmpty(providerName))
            {
                providerName = DefaultProvider;
                if (string.IsNullOrEmpty(providerName))
                    throw new ConfigurationErrorsException(
                        string.Format(Telerik.Framework.Resources.Messages.NoDefaultProvider, ModuleName));
            }

            SetProvider(providerName);
        }

        #endregion

        #region Initialization methods

        /// <summary>
        /// Gets a <c>IDictionary&lt;T&gt;</c> list of the providers the current manager uses.
        /// </summary>
        /// <returns>A <c>IDictionary&lt;T&gt;</c> list of the providers the current manager uses.</returns>
        public IDictionary<string, T> GetProviders()
        {
            return ManagerBase<T>.providers;
        }

        /// <summary>
        /// Set the provider for this instane of the manager.
        /// </summary>
        /// <param name="providerName">The name of the provider.</param>
        protected virtual void SetProvider(string providerName)
        {
            T newProvider;
            if (!providers.TryGetValue(providerName, out newProvider))
            {
                ProviderSettings providerSettings = this.ProvidersSettings[providerName];
                if (providerSettings == null)
                {
                    throw new ConfigurationErrorsException(
                        string.Format(Telerik.Framework.Resources.Messages.SpecifiedProviderNotSet, providerName));
                }

                newProvider = InstantiateProvider(providerSettings);

                AddProvider(newProvider);
            }

            this.provider = newProvider;
        }

        /// <summary>
        /// Initialized manager.
        /// </summary>
        protected virtual void Initialize()
        {
            if (!ManagerBase<T>.initialized)
            {
                this.OnInitializing();

                lock (syncRoot)
                {
                    if (!ManagerBase<T>.initialized)
                    {
                        ManagerBase<T>.providers = new Dictionary<string, T>(StringComparer.CurrentCultureIgnoreCase);

                        // Read the each provider from the configuration and initialize it
                        InstantiateProviders(this.ProvidersSettings);

                        ManagerBase<T>.initialized = true;
                    }
                }

                this.OnInitialized();
            }
        }

        /// <summary>
        /// Called when the manager is initializing.
        /// </summary>
        protected virtual void OnInitializing()
        {
        }

        /// <summary>
        /// Called when the manager is initialized.
        /// </summary>
        protected virtual void OnInitialized()
        {
        }

        private static void InstantiateProviders(ProviderSettingsCollection configProviders)
        {
            T newProvider;
            foreach (ProviderSettings providerSettings in configProviders)
            {
                try
                {
                    newProvider = InstantiateProvider(providerSettings);

                    AddProvider(newProvider);
                }
                catch (Exception ex)
                {
                    if (SecurityManager.IsGranted(new FileIOPermission(PermissionState.Unrestricted)))
                    {
                        Log.Exception(
                            providerSettings.Name,
                            string.Format(
                                Telerik.Framework.Resources.Messages.InitProviderException,
                                providerSettings.Name),
                            ex);
                    }
                }
            }
        }

        private static void AddProvider(T provider)
        {
            ManagerBase<T>.providers.Add(provider.Name, provider);
            IEventExecute eventableProvider = provider as IEventExecute;

            if (eventableProvider != null)
            {
                eventableProvider.Executing += new EventHandler<ExecutingEventArgs>(ManagerBase<T>.OnExecuting);
                eventableProvider.Executed += new EventHandler<ExecutedEventArgs>(ManagerBase<T>.OnExecuted);
            }
        }

        /// <summary>
        /// Instansiates a provider from the specified <c>ProviderSettings</c>.
        /// </summary>
        /// <param name="providerSettings">The given <c>ProviderSettings</c>.</param>
        /// <returns>
        /// A instance of the underlying provider with settings configured from 
        /// <c>ProviderSettings</c>.
        /// </returns>
        private static T InstantiateProvider(ProviderSettings providerSettings)
        {
            return InstantiateProvider(providerSettings, typeof(T));
        }

        /// <summary>
        /// Instansiates a provider from the specified <c>ProviderSettings</c>.
        /// </summary>
        /// <param name="providerSettings">The given <c>ProviderSettings</c>.</param>
        /// <param name="providerType">The type of the expected provider.</param>
        /// <returns>
        /// A instance of the underlying provider with settings configured from 
        /// <c>ProviderSettings</c>.
        /// </returns>
        private static T InstantiateProvider(ProviderSettings providerSettings, Type providerType)
        {
            T provider;
            NameValueCollection parameters;
            string typeName;
            Type type;
            NameValueCollection providerParameters;

            try
            {
                typeName = providerSettings.Type != null ? providerSettings.Type.Trim() : null;
                if (string.IsNullOrEmpty(typeName))
                {
                    throw new ArgumentException(Telerik.Framework.Resources.Messages.E0000);
                }

                type = TypeResolutionService.ResolveType(typeName, true);
                if (!providerType.IsAssignableFrom(type))
                {
                    throw new ArgumentException(Telerik.Framework.Resources.Messages.E0001 + " " + providerType.ToString());
                }

                provider = (T)Activator.CreateInstance(type);
                providerParameters = providerSettings.Parameters;
                parameters = new NameValueCollection(providerParameters.Count, StringComparer.Ordinal);
                foreach (string name in providerParameters)
                {
                    parameters[name] = providerParameters[name];
                }
            }
            catch (Exception exception)
            {
                if (exception is ConfigurationException)
                    throw;

                var property = providerSettings.ElementInformation.Properties["type"];
                throw new ConfigurationErrorsException(exception.Message, exception, property.Source, property.LineNumber);
            }

            provider.Initialize(providerSettings.Name, parameters);
            return provider;
        }

        #endregion

        private T provider;
        private static readonly object syncRoot = new object();
        private static bool initialized = false;
        protected static IDictionary<string, T> providers;
    }
}
