/*
 * Configuration collection of control designer elements, keyed by each element's Key, with lookup
 * by key, Insert through BaseAdd and a key-existence check.
 */
using System.Configuration;

namespace Telerik.Framework.Configuration
{
	public class ControlDesignerCollection : ConfigurationElementCollection
	{
		protected override ConfigurationElement CreateNewElement()
		{
			return new ControlDesignerElement();	
		}

		public ControlDesignerElement this[string key]
		{
			get
			{
				// BaseGet returns null when no element has this key.
				return (ControlDesignerElement) BaseGet(key);
			}
		}

		protected override object GetElementKey(ConfigurationElement element)
		{
			return ((ControlDesignerElement) element).Key;
		}

		public void Insert(ControlDesignerElement element)
		{
			base.BaseAdd(element);
		}		

		public bool ContainsKey(string key)
		{
			bool result = false;
			// Linear scan with ordinal, case-sensitive string equality. An empty collection gives
			// false.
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
