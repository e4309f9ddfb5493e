/*
 * Base for configuration elements that hold other elements. XmlConfigProvider reads the names of
 * the collection's add, clear and remove tags from it, and whether remove and clear items are kept
 * as elements of their own.
 */
using System.Collections;
using System.Collections.Generic;

namespace Telerik.Sitefinity.Configuration
{
    /// <summary>
    /// Base class for configuration element collections.
    /// </summary>
    public abstract class ConfigElementCollection : ConfigElement, ICollection<ConfigElement>
    {
        private string addElementName = "add";
        private string clearElementName = "clear";
        private string removeElementName = "remove";
        private bool keepRemoveItems;

        /// <summary>
        /// Gets or sets the tag of the items that add an element.
        /// </summary>
        public string AddElementName
        {
            get { return this.addElementName; }
            set { this.addElementName = value; }
        }

        /// <summary>
        /// Gets or sets the tag of the item that clears the collection.
        /// </summary>
        public string ClearElementName
        {
            get { return this.clearElementName; }
            set { this.clearElementName = value; }
        }

        /// <summary>
        /// Gets or sets the tag of the items that remove an element.
        /// </summary>
        public string RemoveElementName
        {
            get { return this.removeElementName; }
            set { this.removeElementName = value; }
        }

        /// <summary>
        /// Gets or sets whether remove and clear items are kept as elements under their own tags.
        /// </summary>
        public bool KeepRemoveItems
        {
            get { return this.keepRemoveItems; }
            set { this.keepRemoveItems = value; }
        }

        /// <summary>
        /// Creates a new element of the collection's item type, without adding it.
        /// </summary>
        public abstract ConfigElement CreateNew();

        public abstract void Add(ConfigElement item);

        public abstract void Clear();

        public abstract bool Contains(ConfigElement item);

        public abstract void CopyTo(ConfigElement[] array, int arrayIndex);

        public abstract int Count { get; }

        public abstract bool IsReadOnly { get; }

        public abstract bool Remove(ConfigElement item);

        /// <summary>
        /// Returns an enumerator over the elements of the collection.
        /// </summary>
        protected abstract IEnumerator<ConfigElement> GetEnumeratorInternal();

        IEnumerator<ConfigElement> IEnumerable<ConfigElement>.GetEnumerator()
        {
            return this.GetEnumeratorInternal();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumeratorInternal();
        }
    }
}
