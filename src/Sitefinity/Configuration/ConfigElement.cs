/*
 * Base element of the configuration model that XmlConfigProvider reads and writes. The element
 * type's public properties marked with [ConfigurationProperty] make up its Properties, and their
 * values live in the element under the properties' configuration names. A property whose type is
 * a ConfigElement holds a child element, created on first use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Reflection;

namespace Telerik.Sitefinity.Configuration
{
    /// <summary>
    /// Base class for configuration elements.
    /// </summary>
    public class ConfigElement
    {
        private static readonly Dictionary<Type, ConfigurationPropertyCollection> propertiesByType = new Dictionary<Type, ConfigurationPropertyCollection>();

        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private string collectionItemName;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigElement"/> class.
        /// </summary>
        public ConfigElement()
        {
        }

        /// <summary>
        /// Gets the configuration properties of the element.
        /// </summary>
        public ConfigurationPropertyCollection Properties
        {
            get
            {
                lock (propertiesByType)
                {
                    ConfigurationPropertyCollection properties;
                    if (!propertiesByType.TryGetValue(this.GetType(), out properties))
                    {
                        properties = new ConfigurationPropertyCollection();
                        foreach (PropertyInfo info in this.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                        {
                            ConfigurationPropertyAttribute attribute = GetAttribute<ConfigurationPropertyAttribute>(info);
                            if (attribute != null)
                            {
                                TypeConverterAttribute converter = GetAttribute<TypeConverterAttribute>(info);
                                properties.Add(new ConfigurationProperty(
                                    attribute.Name,
                                    info.PropertyType,
                                    attribute.DefaultValue,
                                    converter != null ? (TypeConverter)Activator.CreateInstance(Type.GetType(converter.ConverterTypeName, true)) : TypeDescriptor.GetConverter(info.PropertyType),
                                    null,
                                    attribute.Options));
                            }
                        }
                        propertiesByType.Add(this.GetType(), properties);
                    }
                    return properties;
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of the specified property.
        /// </summary>
        public object this[ConfigurationProperty property]
        {
            get
            {
                object value;
                if (!this.values.TryGetValue(property.Name, out value))
                {
                    if (!typeof(ConfigElement).IsAssignableFrom(property.Type))
                    {
                        return property.DefaultValue;
                    }

                    value = this.CreateChild(property);
                    this.values[property.Name] = value;
                }
                return value;
            }
            set
            {
                this.values[property.Name] = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the property with the specified configuration name.
        /// </summary>
        /// <returns>The value, or null when the element has no such property.</returns>
        public object this[string name]
        {
            get
            {
                ConfigurationProperty property = this.Properties[name];
                return property != null ? this[property] : null;
            }
            set
            {
                this.values[name] = value;
            }
        }

        /// <summary>
        /// Gets or sets the tag the element was read under inside a collection.
        /// </summary>
        public string CollectionItemName
        {
            get
            {
                return this.collectionItemName;
            }
            set
            {
                this.collectionItemName = value;
            }
        }

        private ConfigElement CreateChild(ConfigurationProperty property)
        {
            ConfigElement child = (ConfigElement)Activator.CreateInstance(property.Type);
            ConfigElementCollection collection = child as ConfigElementCollection;
            if (collection != null)
            {
                foreach (PropertyInfo info in this.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    ConfigurationPropertyAttribute attribute = GetAttribute<ConfigurationPropertyAttribute>(info);
                    if (attribute != null && attribute.Name == property.Name)
                    {
                        ConfigurationCollectionAttribute items = GetAttribute<ConfigurationCollectionAttribute>(info);
                        if (items != null)
                        {
                            collection.AddElementName = items.AddItemName;
                            collection.ClearElementName = items.ClearItemsName;
                            collection.RemoveElementName = items.RemoveItemName;
                        }
                        KeepRamoveClearItems keep = GetAttribute<KeepRamoveClearItems>(info);
                        collection.KeepRemoveItems = keep != null && keep.Keep;
                    }
                }
            }
            return child;
        }

        private static TAttribute GetAttribute<TAttribute>(PropertyInfo info) where TAttribute : Attribute
        {
            return (TAttribute)Attribute.GetCustomAttribute(info, typeof(TAttribute));
        }
    }
}
