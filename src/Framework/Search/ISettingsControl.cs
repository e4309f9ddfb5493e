/*
 * Control contract: InitSettings takes index settings in and GetSettings returns the edited string
 * pairs.
 */
using System.Collections.Generic;

namespace Telerik.Framework.Search
{
    public interface ISettingsControl
    {
        void InitSettings(IDictionary<string,string> indexSettings);

        IDictionary<string,string> GetSettings();
    }
}
