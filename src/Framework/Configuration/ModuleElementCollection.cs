/*
 * Configuration collection of module elements keyed by Type. The named CreateNewElement overload
 * passes its element name to the ModuleElement constructor, which stores it as Type.
 */
using System;
using System.Configuration;

namespace Telerik.Framework.Configuration
{
	public class ModuleElementCollection : ConfigurationElementCollection
	{
		protected override ConfigurationElement CreateNewElement()
		{
			return new ModuleElement();	
		}

		protected override ConfigurationElement CreateNewElement(string elementName)
		{
			return new ModuleElement(elementName);
		}
	
		protected override object GetElementKey(ConfigurationElement element)
		{
			return ((ModuleElement) element).Type;
		}

		public void Insert(ModuleElement element)
		{
			base.BaseAdd(element);
		}	
	}
}
