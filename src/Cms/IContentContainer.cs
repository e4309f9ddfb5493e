/*
 * Obsolete contract with a settable content object and provider name; its attribute names the
 * replacements.
 */
using System;
namespace Telerik.Cms
{
    [Obsolete("Use Telerik.Cms.Engine.WebControls.IGenericContent and Telerik.Cms.Engine.WebControls.Design.GenericContentDesigner instead.")]
    public interface IContentContainer
    {
        object Content { get; set; }
        string ProviderName { get; set; }

    }
}
