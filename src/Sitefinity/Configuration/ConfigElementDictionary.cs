/*
 * Configuration element collection keyed by the value of its elements' key property. Adding an
 * element whose key is already there replaces that element in its place; enumeration follows the
 * order of adding.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using Telerik.Utilities;

namespace Telerik.Sitefinity.Configuration
{
    /// <summary>
    /// A configuration element collection of elements keyed by their key property.
    /// </summary>
    /// <typeparam name="TKey">The type of the key.</typeparam>
    /// <typeparam name="TElement">The type of the elements.</typeparam>
    public class ConfigElementDictionary<TKey, TElement> : ConfigElementCollection
        where TElement : ConfigElement, new()
    {
        private List<TElement> list = new List<TElement>();

        public override ConfigElement CreateNew()
        {
            return new TElement();
        }

        public override void Add(ConfigElement item)
        {
            TElement element = (TElement)item;
            TKey key = GetKey(element);
            int index = this.list.FindIndex(delegate(TElement e) { return EqualityComparer<TKey>.Default.Equals(GetKey(e), key); });
            if (index == -1)
            {
                this.list.Add(element);
            }
            else
            {
                this.list[index] = element;
            }
        }

        public override void Clear()
        {
            this.list.Clear();
        }

        public override bool Contains(ConfigElement item)
        {
            return this.list.Contains((TElement)item);
        }

        public override void CopyTo(ConfigElement[] array, int arrayIndex)
        {
            foreach (TElement element in this.list)
            {
                array[arrayIndex++] = element;
            }
        }

        public override int Count
        {
            get { return this.list.Count; }
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override bool Remove(ConfigElement item)
        {
            return this.list.Remove((TElement)item);
        }

        protected override IEnumerator<ConfigElement> GetEnumeratorInternal()
        {
            return new BaseEnumerator<ConfigElement, TElement>(this.list.GetEnumerator());
        }

        private static TKey GetKey(TElement element)
        {
            foreach (ConfigurationProperty property in element.Properties)
            {
                if (property.IsKey)
                {
                    return (TKey)element[property];
                }
            }
            throw new ConfigurationErrorsException(String.Format("The element \"{0}\" has no key property.", typeof(TElement).FullName));
        }
    }
}
