/*
 * Contract handing a view control its RSS settings as string key/value pairs.
 */
using System.Collections.Generic;

namespace Telerik.Framework.Rss
{
    public interface IRssViewControl
    {
        void InitializeSettings(System.Collections.Generic.IDictionary<string, string> rssSettings);
    }
}
