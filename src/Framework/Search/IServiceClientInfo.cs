using System;
using System.Collections.Generic;

namespace Telerik.Framework.Search
{
    public interface IServiceClientInfo
    {
        /// <summary>
        /// Id of the client.
        /// </summary>
        Guid ID { get; set; }

        /// <summary>
        /// Type of the client.
        /// </summary>
        Type ClientType { get; set; }

        /// <summary>
        /// The virtual path to this client settings controls.
        /// </summary>
        string SettingsControl {get;set;}

        /// <summary>
        /// The virtual path to the view settings control for this client.
        /// </summary>
        string ViewSettingsControl { get; set; }

        /// <summary>
        /// Name of the client.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Description of the client.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Collection of the settings for this client
        /// </summary>
        IDictionary<string, string> Settings { get; }

        IIndexingServiceInfo Parent { get;set;}
    }
}
