/*
 * Three delegate signatures: HttpContext with ResponseSettings to void, DateTime to bool, and a
 * provider with ExecutedEventArgs to int.
 */
using System;
using System.Web;
namespace Telerik.Caching
{
    public delegate void SetResponseDelegate(HttpContext context, ResponseSettings settings);

    public delegate bool CheckLastPublishedDelegate(DateTime fromDate);

    public delegate int EventHashDelegate(System.Configuration.Provider.ProviderBase sender, ExecutedEventArgs e);
}
