/*
 * Settable description of an indexing service: id, name, search pattern and description, plus a
 * getter-only list of service clients that callers fill in place.
 */
using System;
using System.Collections;

namespace Telerik.Framework.Search
{
    public interface IIndexingServiceInfo
    {
        Guid ID { get; set; }
        string Name { get; set; }
        string SearchPattern { get; set; }
        IList ServiceClients { get; }
        string Description { get; set; }
    }
}
