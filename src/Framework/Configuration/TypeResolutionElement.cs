using System.Configuration;

namespace Telerik.Framework.Configuration
{
	/// <summary>
	/// Represents an assembly whose types are resolved by name.
	/// </summary>
	public class TypeResolutionElement : ConfigurationElement
	{
		public TypeResolutionElement()
		{
		}

		public TypeResolutionElement(string name)
		{
			this.Name = name;
		}

		/// <summary>
		/// The name of the assembly.
		/// </summary>
		[ConfigurationProperty("name", DefaultValue = "", IsRequired = true, IsKey = true)]
		public string Name
		{
			get
			{
				return (string)this["name"];
			}
			set
			{
				this["name"] = value;
			}
		}
	}
}
