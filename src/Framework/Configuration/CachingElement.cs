/*
 * Maps the caching configuration element: a default provider name, a provider settings collection
 * and a nested cache dependency element, each read from the base property bag by its attribute
 * name.
 */
using System.Configuration;

namespace Telerik.Framework.Configuration
{
	public class CachingElement : ConfigurationElement
	{
		[ConfigurationProperty( "defaultProvider" ),
		StringValidator]
		public string DefaultProvider
		{
			get { return (string) base[ "defaultProvider" ]; }
			set { base[ "defaultProvider" ] = value; }
		}

		[ConfigurationProperty( "providers" )]
		public ProviderSettingsCollection Providers
			{
			get { return (ProviderSettingsCollection) base[ "providers" ]; }
			}

		/// <summary>
		/// Gets the cache dependency.
		/// </summary>
		/// <value>The cache dependency.</value>
		[ConfigurationProperty("cacheDependency")]
		public CacheDependencyElement CacheDependency
		{
			get
			{
				// Returns the element object the configuration system creates for this property.
				return (CacheDependencyElement)(base["cacheDependency"]);
			}
		}
	}
}
