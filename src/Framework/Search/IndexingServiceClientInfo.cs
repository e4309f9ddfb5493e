using System;
using System.Collections.Generic;

using Telerik.Utilities;
using Telerik.Framework;
using Telerik.Framework.Configuration;

namespace Telerik.Framework.Search
{
    /// <summary>
    /// Represents instance of a servce client provider.
    /// </summary>
    public class IndexingServiceClientInfo : IServiceClientInfo
    {
        private Guid id;
        private string name;
        private string description;
        private Type type;
        private string settingsControl;
        private string viewSettingsControl;
        private IIndexingServiceInfo parent;
        private IDictionary<string, string> settings;

        /// <summary>
        /// Initializes an instance of <see cref="IndexingServiceClientInfo"/> with type name, settings control path and name of the instance.
        /// </summary>
        /// <param name="name">The name of the instance.</param>
        /// <param name="typeFullName">The name of the type entry.</param>
        /// <param name="settingsControl">The path to the settings control.</param>
        /// <param name="viewSettingsControl">The view settings control.</param>
        /// <exception cref="ArgumentNullException">name</exception>
        public IndexingServiceClientInfo(
                string name, 
                string typeFullName, 
                string settingsControl, 
                string viewSettingsControl)
            : this(name, 
                    TypeResolutionService.ResolveType(typeFullName, true),
                    settingsControl,
                    viewSettingsControl,
                    string.Empty)
        {
        }

        /// <summary>
        /// Initializes an instance of <see cref="IndexingServiceClientInfo"/> with type name, name of the instance and settings control path.
        /// </summary>
        /// <param name="name">The name of the instance.</param>
        /// <param name="type">The type of the sefvice provider.</param>
        /// <param name="settingsControl">The path to the settings control.</param>
        /// <param name="viewSettingsControl">The view settings control.</param>
        /// <exception cref="ArgumentNullException">name</exception>
        public IndexingServiceClientInfo(string name, Type type, string settingsControl, string viewSettingsControl)
            : this(name, type, settingsControl, viewSettingsControl, string.Empty)
        {
        }

        /// <summary>
        /// Initializes an instance of <see cref="IndexingServiceClientInfo"/> with type name, settings control path and name of the instance.
        /// </summary>
        /// <param name="name">The name of the instance.</param>
        /// <param name="typeFullName">The name of the type entry.</param>
        /// <param name="settingsControl">The path to the settings control.</param>
        /// <param name="viewSettingsControl">The view settings control.</param>
        /// <exception cref="ArgumentNullException">name</exception>
        public IndexingServiceClientInfo(
                string name, 
                string typeFullName, 
                string settingsControl, 
                string viewSettingsControl,
                string description)
            : this(name,
                    TypeResolutionService.ResolveType(typeFullName, true),
                    settingsControl,
                    viewSettingsControl,
                    description)
        {
        }
        /// <summary>
        /// Initializes an instance of <see cref="IndexingServiceClientInfo"/> with a given name and with specified type of the service provider.
        /// </summary>
        /// <param name="name">The name of the instance.</param>
        /// <param name="type">The type entry.</param>
        public IndexingServiceClientInfo(
                string name, 
                Type type, 
                string settingsControl, 
                string viewSettingsControl,
                string description)
        {
            if(string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");
            if(type == null)
                throw new ArgumentNullException("type");
            if (string.IsNullOrEmpty(settingsControl))
                throw new ArgumentNullException("settingsControl");

            this.name = name;
            this.settingsControl = settingsControl;
            this.viewSettingsControl = viewSettingsControl;
            this.description = description;
            this.type = type;
        }

        #region IServiceClientInfo Members

        /// <summary>
        /// Gets or sets the identifier of this service provider instance.
        /// </summary>
        /// <value>The identifier of the service provider instance.</value>
        public Guid ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the client implementatino for this service provider instance.
        /// </summary>
        /// <value>The type of the service provider implementation.</value>
        public Type ClientType
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }
        
        /// <summary>
        /// Gets the path to the settings control.
        /// </summary>
        /// <value>The settings control.</value>
        public string SettingsControl
        {
            get
            {
                return this.settingsControl;
            }
            set
            {
                this.settingsControl = value;
            }
        }

        /// <summary>
        /// Gets or sets the view settings control.
        /// </summary>
        /// <value>The view settings control.</value>
        public string ViewSettingsControl 
        {
            get 
            {
                return this.viewSettingsControl;
            }
            set 
            {
                this.viewSettingsControl = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the instance.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Gets the description of the instance.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// Gets the settings for this instance.
        /// </summary>
        /// <value>The settings.</value>
        public IDictionary<string, string> Settings
        {
            get
            {
                if (this.settings == null)
                {
                    this.settings = new Dictionary<string, string>();
                }

                return this.settings;
            }
            set
            {
                this.settings = value;
            }
        }

        /// <summary>
        /// Gets the parent service provider.
        /// </summary>
        /// <value>The parent.</value>
        public IIndexingServiceInfo Parent
        {
            get
            {
                return this.parent;
            }
            set
            {
                this.parent = value;
            }
        }
        #endregion

    }
}
