/*
 * Control contract that takes RSS settings as string pairs and returns the edited pairs.
 */
using System.Collections.Generic;

namespace Telerik.Framework.Rss
{
    public interface IRssSettingsControl
    {
        void InitSettings(IDictionary<string, string> rssSettings);

        IDictionary<string, string> SaveSettings();
    }
}
