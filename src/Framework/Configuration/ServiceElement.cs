using System.Configuration;

namespace Telerik.Framework.Configuration
{
	/// <summary>
	/// Represents a service in the configuration.
	/// </summary>
	public class ServiceElement : ConfigurationElement
	{
		public ServiceElement()
		{
		}

		public ServiceElement(string type)
		{
			this.Type = type;
		}

		/// <summary>
		/// The assembly qualified type name of the service.
		/// </summary>
		[ConfigurationProperty("type", DefaultValue = "", IsRequired = true, IsKey = true)]
		public string Type
		{
			get
			{
				return (string)this["type"];
			}
			set
			{
				this["type"] = value;
			}
		}
	}
}
