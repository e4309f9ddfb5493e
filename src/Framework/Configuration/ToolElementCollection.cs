/*
 * Configuration collection of tool elements keyed by each element's Type. ToolsManager enumerates
 * it to create tool instances, and the named overload forwards its element name.
 */
using System;
using System.Configuration;

namespace Telerik.Framework.Configuration
{
	public class ToolElementCollection : ConfigurationElementCollection
	{
		protected override ConfigurationElement CreateNewElement()
		{
			return new ToolElement();	
		}

		protected override ConfigurationElement CreateNewElement(string elementName)
		{
			return new ToolElement(elementName);
		}
	
		protected override object GetElementKey(ConfigurationElement element)
		{
			return ((ToolElement) element).Type;
		}

		public void Insert(ToolElement element)
		{
			base.BaseAdd(element);
		}	
	}
}
