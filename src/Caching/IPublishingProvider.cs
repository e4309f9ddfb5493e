/*
 * One check taking a start date and returning bool, shaped like CheckLastPublishedDelegate.
 */
using System;

namespace Telerik.Caching
{
    public interface IPublishingProvider
    {
        bool CheckLastPublished(DateTime fromDate);
    }
}
