/*
 * Configuration collection of property selector elements, keyed by each element's Key, with an
 * indexer, Insert through BaseAdd and ContainsKey.
 */
using System.Configuration;

namespace Telerik.Framework.Configuration
{
	public class PropertySelectorCollection : ConfigurationElementCollection
	{		
		protected override ConfigurationElement CreateNewElement()
		{
			return new PropertySelectorElement();	
		}
	
		protected override object GetElementKey(ConfigurationElement element)
		{
			return ((PropertySelectorElement) element).Key;
		}

		public PropertySelectorElement this[string key]
		{
			get
			{
				// Returns null when the key is absent.
				return (PropertySelectorElement) BaseGet(key);
			}
		}

		public void Insert(PropertySelectorElement element)
		{
			base.BaseAdd(element);
		}

		public bool ContainsKey(string key)
		{
			bool result = false;
			// Walks every key with case-sensitive equality and stops at the first match. An empty
			// collection returns false.
			object[] keys = this.BaseGetAllKeys();
			foreach (object obj in keys) 
			{
				if ((string) obj == key) 
				{
					result = true;
					break;
				}
			}
			return result;
		}		
	}
}
