/*
 * Configuration collection of type resolution entries keyed by Name, which ToolsManager passes to
 * Assembly.Load.
 */
using System.Configuration;

namespace Telerik.Framework.Configuration
{
	/// <summary>
	/// Summary description for TypeResolutionElementCollection.
	/// </summary>
	public class TypeResolutionElementCollection : ConfigurationElementCollection
	{
		protected override ConfigurationElement CreateNewElement()
		{
			return new TypeResolutionElement();	
		}

		protected override ConfigurationElement CreateNewElement(string elementName)
		{
			return new TypeResolutionElement(elementName);
		}
	
		protected override object GetElementKey(ConfigurationElement element)
		{
			// Name serves as the key, so each assembly entry is identified by its name string.
			return ((TypeResolutionElement) element).Name;
		}

		public void Insert(TypeResolutionElement element)
		{
			base.BaseAdd(element);
		}	
	}
}
