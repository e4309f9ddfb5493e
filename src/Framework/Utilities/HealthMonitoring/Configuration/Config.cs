/*
 * Reads the performance counter configuration section: a category name and description, flags for
 * auto-creating the category and for disabling counters, and a collection of counter elements
 * keyed by name. Current loads the section from configuration once and caches it for the Counter
 * and CounterHelper classes.
 */
#region Using Directives

using System;
using System.Configuration;

#endregion

namespace Telerik.Framework.Utilities.HealthMonitoring.Configuration
{
	/// <summary>
	/// The counter element collection.
	/// </summary>
	public class CounterElementCollection : ConfigurationElementCollection
	{
		/// <summary>
		/// Create a new element 
		/// </summary>
		protected override ConfigurationElement CreateNewElement()
		{
			return new CounterElement();
		}

		/// <summary>
		/// Key is telerik counter name
		/// </summary>
		/// <param name="element"></param>
		protected override object GetElementKey(ConfigurationElement element)
		{
			// Elements are keyed by Name, which is what the string indexer below looks up.
			return ((CounterElement) element).Name;
		}

		/// <summary>
		/// Gets the <see cref="CounterElement"/> with the specified name.
		/// </summary>
		public CounterElement this[string name]
		{
			get
			{
				// Returns null when no counter has that name.
				return this.BaseGet(name) as CounterElement;
			}
		}
	}

	/// <summary>
	/// The counters section.
	/// </summary>
	public class CountersSection : ConfigurationSection
	{
		/// <summary>
		/// Gets the current.
		/// </summary>
		/// <value>the current section</value>
		/// <remarks>May return null if not defined</remarks>
		public static CountersSection Current
		{
			get
			{
				// The section is loaded on first access. If GetSection throws, _sectionDefined
				// becomes false and the property returns null from then on without trying again. A
				// section that is simply absent gives null and is looked up again on the next
				// access.
				if (_section == null && _sectionDefined)
				{
					try
					{
						_section = (CountersSection)ConfigurationManager.GetSection("telerik/performanceCounter");
						_sectionDefined = true;
					}
					catch
					{
						_sectionDefined = false;
					}
				}
				return _section;
			}
		}

		/// <summary>
		/// Gets/sets the category name.
		/// </summary>
		[ConfigurationProperty("category", IsRequired=true, DefaultValue="")]
		public string Category
		{
			get { return (string) this["category"]; }
			set { this["category"] = value; }
		}

		/// <summary>
		/// Gets/sets the category description.
		/// </summary>
		[ConfigurationProperty("description", IsRequired=true, DefaultValue="")]
		public string Description
		{
			get { return (string)this["description"]; }
			set { this["description"] = value; }
		}

		/// <summary>
		/// Gets/sets whether to auto-create the category and counters.
		/// </summary>
		[ConfigurationProperty("autoCreateCategory", IsRequired=false, DefaultValue="")]
		public string AutoCreate
		{
			get {
				string val = (string) this["autoCreateCategory"];
				// An empty or missing attribute reads as the string "false", so callers that parse
				// the value get false rather than a parse failure.
				if (String.IsNullOrEmpty(val))
				{
					return "false";
				}
				return val;
			}
		}

		/// <summary>
		/// Gets/sets whether performance counter mofification should be disabled.
		/// </summary>
		[ConfigurationProperty("disabled", IsRequired=false, DefaultValue="")]
		public string Disabled
		{
			get {
				string val = (string) this["disabled"];
				// Uses the same default as AutoCreate, so blank means "false"; the value stays a
				// string, and Counter parses it with bool.Parse.
				if (String.IsNullOrEmpty(val))
				{
					return "false";
				}
				return val;
			}
		}

		/// <summary>
		/// A collection of counter metadata elements.
		/// </summary>
		[ConfigurationProperty("counters")]
		public CounterElementCollection Counters
		{
			get { return this["counters"] as CounterElementCollection;}
		}

		private static bool _sectionDefined = true;
		private static CountersSection _section = null;
	}

}
