/*
 * A configuration element whose one required attribute, key, identifies it as the key within its
 * collection.
 */
using System.Configuration;

namespace Telerik.Framework.Configuration
{
	public class PropertySelectorElement : ConfigurationElement
	{
		[ConfigurationProperty("key", DefaultValue = "", IsRequired = true, IsKey = true)]
		public string Key
		{
			get
			{
				return (string)this["key"];
			}
			set
			{
				this["key"] = value;
			}
		}
	}
}
