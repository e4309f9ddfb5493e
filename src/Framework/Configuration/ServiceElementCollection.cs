/*
 * Configuration collection of service elements keyed by each element's Type. The named
 * CreateNewElement overload forwards the element name to the ServiceElement constructor.
 */
using System;
using System.Configuration;

namespace Telerik.Framework.Configuration
{
	public class ServiceElementCollection : ConfigurationElementCollection
	{
		protected override ConfigurationElement CreateNewElement()
		{
			return new ServiceElement();	
		}

		protected override ConfigurationElement CreateNewElement(string elementName)
		{
			return new ServiceElement(elementName);
		}
	
		protected override object GetElementKey(ConfigurationElement element)
		{
			return ((ServiceElement) element).Type;
		}

		public void Insert(ServiceElement element)
		{
			base.BaseAdd(element);
		}	
	}
}
