/*
 * Contract passing index settings, as string pairs, to a search view control.
 */
using System.Collections.Generic;

namespace Telerik.Framework.Search
{
    public interface ISearchViewControl
    {
        void InitializeSettings(IDictionary<string, string> indexSettings);
    }
}
