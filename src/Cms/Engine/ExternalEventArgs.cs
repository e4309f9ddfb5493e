using System;

namespace Telerik.Cms.Engine
{
    /// <summary>
    /// Provides event data for the external events of an <see cref="Telerik.Web.IUrlService"/>.
    /// </summary>
    public class ExternalEventArgs : EventArgs
    {
    }
}
