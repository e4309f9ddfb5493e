/*
 * Settable record for one URL that ties item and page ids to last-modified time, change frequency
 * and priority.
 */
using System;

namespace Telerik.CrawlerSitemaps
{
    public interface ICrawlerNode
    {
        Guid ID { get; set; }

        Guid ItemPageId { get; set; }

        Guid ItemId { get; set; }       

        string Url { get; set; }

        DateTime LastModified { get; set; }

        int ChangeFrequency { get; set; }

        decimal Priority { get; set; }
    }
}
