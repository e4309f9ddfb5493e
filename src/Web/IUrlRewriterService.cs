using System.Collections.Generic;
using Telerik.Framework;

namespace Telerik.Web
{
    public interface IUrlRewriterService : ISingletonService
    {
        ICollection<string> Paths { get; }

		IUrlRewriteData GetUrlData();

        IUrlRewriteData GetUrlData(string rawUrl);

        /// <summary>
        /// Gets the item URL.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        string GetItemUrl(object item);

        void Initialize();

    }
}
