using System.Configuration;

namespace Telerik.Framework.Configuration
{
	/// <summary>
	/// Represents a tool in the configuration.
	/// </summary>
	public class ToolElement : ConfigurationElement
	{
		public ToolElement()
		{
		}

		public ToolElement(string type)
		{
			this.Type = type;
		}

		/// <summary>
		/// The assembly qualified type name of the tool.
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
