using System.Configuration;

namespace Telerik.Framework.Utilities.HealthMonitoring.Configuration
{
	/// <summary>
	/// A performance counter of the counters section.
	/// </summary>
	public class CounterElement : ConfigurationElement
	{
		/// <summary>
		/// Gets/sets the counter name.
		/// </summary>
		[ConfigurationProperty("name", IsRequired = true, IsKey = true)]
		public string Name
		{
			get { return (string)this["name"]; }
			set { this["name"] = value; }
		}

		/// <summary>
		/// Gets/sets the counter description.
		/// </summary>
		[ConfigurationProperty("description", DefaultValue = "")]
		public string Description
		{
			get { return (string)this["description"]; }
			set { this["description"] = value; }
		}

		/// <summary>
		/// Gets/sets the name of the counter's PerformanceCounterType member.
		/// </summary>
		[ConfigurationProperty("type", IsRequired = true)]
		public string Type
		{
			get { return (string)this["type"]; }
			set { this["type"] = value; }
		}
	}
}
