/*
 * Stores configuration elements of one type in an ordered list and exposes them in two ways: as a
 * generic IList<TElement>, and through the ConfigElement-typed members that the base collection
 * declares. The base-class overrides cast their argument to TElement and forward to the generic
 * members. Those members work on the single private List, so both views always agree on order,
 * count and contents. Duplicates and nulls are not rejected, and positions follow insertion order.
 */
using System;
using System.Collections.Generic;
using Telerik.Utilities;
using System.Collections;

namespace Telerik.Sitefinity.Configuration
{
    /// <summary>
    /// A configuration element collection backed by a list of elements.
    /// </summary>
    /// <typeparam name="TElement">The type of the elements.</typeparam>
    public class ConfigElementList<TElement> : ConfigElementCollection, IList<TElement>
        where TElement : ConfigElement, new()
    {
        /// <summary>
        /// The only storage: every member reads or writes this list, and an element's index is its
        /// position in it.
        /// </summary>
        private List<TElement> list = new List<TElement>();

        /// <summary>
        /// When overridden in a derived class, Creates a new <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </summary>
        /// <returns>
        /// A new <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </returns>
        public override ConfigElement CreateNew()
        {
            // The new() constraint lets this build a fresh TElement. It is returned without being
            // added, so the caller must call Add to keep it.
            return Activator.CreateInstance<TElement>();
        }

        #region IList<TElement> Members


        /// <summary>
        /// Determines the index of a specific item in the <see cref="T:System.Collections.Generic.IList`1"></see>.
        /// </summary>
        /// <param name="item">The object to locate in the <see cref="T:System.Collections.Generic.IList`1"></see>.</param>
        /// <returns>
        /// The index of <paramref name="item"></paramref> if found in the list; otherwise, -1.
        /// </returns>
        public int IndexOf(TElement item)
        {
            // Compares with the default equality comparer for TElement, so whatever Equals the
            // element type defines decides a match. It returns the first matching position, e.g. 0
            // for a in [a, b, a].
            return this.list.IndexOf(item);
        }

        /// <summary>
        /// Inserts an item to the <see cref="T:System.Collections.Generic.IList`1"></see> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which <paramref name="item"></paramref> should be inserted.</param>
        /// <param name="item">The object to insert into the <see cref="T:System.Collections.Generic.IList`1"></see>.</param>
        /// <exception cref="T:System.ArgumentOutOfRangeException">
        /// 	<paramref name="index"></paramref> is not a valid index in the <see cref="T:System.Collections.Generic.IList`1"></see>.</exception>
        public void Insert(int index, TElement item)
        {
            // An index equal to Count appends: with three items, Insert(3, x) puts x last, while
            // Insert(4, x) throws ArgumentOutOfRangeException. Later items shift up by one.
            this.list.Insert(index, item);
        }

        /// <summary>
        /// Removes the <see cref="T:System.Collections.Generic.IList`1"></see> item at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the item to remove.</param>
        /// <exception cref="T:System.ArgumentOutOfRangeException">
        /// 	<paramref name="index"></paramref> is not a valid index in the <see cref="T:System.Collections.Generic.IList`1"></see>.</exception>
        public void RemoveAt(int index)
        {
            // Items after the index shift down, so removing index 1 from [a, b, c] leaves [a, c],
            // and c now sits at index 1.
            this.list.RemoveAt(index);
        }
        #endregion

        #region IList<TElement> Members


        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>
        public TElement this[int index]
        {
            get
            {
                return this.list[index];
            }
            set
            {
                // Replaces the item in place without any duplicate check. The index must already
                // exist, so this cannot grow the list.
                this.list[index] = value;
            }
        }

        #endregion

        #region ICollection<TElement> Members

        /// <summary>
        /// Adds an item to the <see cref="T:System.Collections.Generic.ICollection`1"></see>.
        /// </summary>
        /// <param name="item">The object to add to the <see cref="T:System.Collections.Generic.ICollection`1"></see>.</param>
        public void Add(TElement item)
        {
            // Appends at the end with no duplicate or null check.
            this.list.Add(item);
        }

        /// <summary>
        /// Adds a configuration element to the configuration element collection.
        /// </summary>
        /// <param name="item">The <see cref="T:System.Configuration.ConfigurationElement"></see> to add.</param>
        public override void Add(ConfigElement item)
        {
            // Accepts only a TElement at runtime: any other ConfigElement fails the cast with
            // InvalidCastException before the list changes. A null passes the cast and is stored.
            this.Add((TElement)item);
        }

        /// <summary>
        /// Removes all items from the <see cref="T:System.Collections.Generic.ICollection`1"></see>.
        /// </summary>
        /// <exception cref="T:System.NotSupportedException">
        /// The <see cref="T:System.Collections.Generic.ICollection`1"></see> is read-only.</exception>
        public override void Clear()
        {
            // Empties the list; Count becomes 0 and indexes restart at 0 for later additions.
            this.list.Clear();
        }

        /// <summary>
        /// Determines whether the <see cref="T:System.Collections.Generic.ICollection`1"></see> contains a specific value.
        /// </summary>
        /// <param name="item">The object to locate in the <see cref="T:System.Collections.Generic.ICollection`1"></see>.</param>
        /// <returns>
        /// true if <paramref name="item"></paramref> is found in the <see cref="T:System.Collections.Generic.ICollection`1"></see>; otherwise, false.
        /// </returns>
        public bool Contains(TElement item)
        {
            return this.list.Contains(item);
        }

        /// <summary>
        /// Determines whether the <see cref="T:System.Configuration.ConfigurationElementCollection"></see> contains a specific <see cref="T:System.Configuration.ConfigurationElement"></see>.
        /// </summary>
        /// <param name="item">The <see cref="T:System.Configuration.ConfigurationElement"></see> to locate in the <see cref="T:System.Configuration.ConfigurationElementCollection"></see>.</param>
        /// <returns>
        /// true if the <see cref="T:System.Configuration.ConfigurationElementCollection"></see> contains the specified <see cref="T:System.Configuration.ConfigurationElement"></see>; otherwise, false.
        /// </returns>
        public override bool Contains(ConfigElement item)
        {
            // Same cast rule as Add: an element of another type throws rather than returning
            // false.
            return this.Contains((TElement)item);
        }


        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="arrayIndex">Index of the array.</param>
        public void CopyTo(TElement[] array, int arrayIndex)
        {
            // Copies in list order starting at arrayIndex. The array needs room for Count items
            // from that position, or the copy throws ArgumentException.
            this.list.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="arrayIndex">Index of the array.</param>
        public override void CopyTo(ConfigElement[] array, int arrayIndex)
        {
            // The cast succeeds only when the array's runtime type is TElement[] or an array of a
            // type derived from TElement. Otherwise it throws InvalidCastException, even if every
            // item the array holds is a TElement.
            this.CopyTo((TElement[])array, arrayIndex);
        }

        /// <summary>
        /// Gets the number of elements contained in the <see cref="T:System.Configuration.ConfigurationElementCollection"></see>.
        /// </summary>
        /// <returns>The number of elements in the collection.</returns>
        public override int Count
        {
            get 
            {
                return this.list.Count;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="T:System.Configuration.ConfigurationElementCollection"></see> is read-only.
        /// </summary>
        /// <returns>Always false.</returns>
        public override bool IsReadOnly
        {
            get 
            {
                // Always false, so callers may add, remove and replace items at any time.
                return false;
            }
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from the <see cref="T:System.Collections.Generic.ICollection`1"></see>.
        /// </summary>
        /// <param name="item">The object to remove from the <see cref="T:System.Collections.Generic.ICollection`1"></see>.</param>
        /// <returns>
        /// true if <paramref name="item"></paramref> was successfully removed from the <see cref="T:System.Collections.Generic.ICollection`1"></see>; otherwise, false. This method also returns false if <paramref name="item"></paramref> is not found in the original <see cref="T:System.Collections.Generic.ICollection`1"></see>.
        /// </returns>
        public bool Remove(TElement item)
        {
            // Removes only the first match: Remove(a) on [a, b, a] leaves [b, a] and returns true.
            return this.list.Remove(item);
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from the <see cref="T:System.Collections.Generic.ICollection`1"></see>.
        /// </summary>
        /// <param name="item">The object to remove from the <see cref="T:System.Collections.Generic.ICollection`1"></see>.</param>
        /// <returns>
        /// true if <paramref name="item"></paramref> was successfully removed from the <see cref="T:System.Collections.Generic.ICollection`1"></see>; otherwise, false. This method also returns false if <paramref name="item"></paramref> is not found in the original <see cref="T:System.Collections.Generic.ICollection`1"></see>.
        /// </returns>
        public override bool Remove(ConfigElement item)
        {
            // Casts to TElement like the other base overrides, so a foreign element type throws
            // instead of returning false.
            return this.list.Remove((TElement)item);
        }

        #endregion

        #region IEnumerable<TElement> Members

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Collections.Generic.IEnumerator`1"></see> that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<TElement> GetEnumerator()
        {
            // Returns the list's own enumerator, which throws InvalidOperationException on the
            // next MoveNext if the list is changed during enumeration.
            return this.list.GetEnumerator();
        }

        #endregion

        #region IEnumerable<ConfigElement> Members

        protected override IEnumerator<ConfigElement> GetEnumeratorInternal()
        {
            // Wraps the generic enumerator so that base-class code iterating ConfigElement items
            // walks the same list in the same order.
            return new BaseEnumerator<ConfigElement, TElement>(this.GetEnumerator());
        }
        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Non-generic enumeration also reads the private list directly, giving the same order
            // as the generic enumerator.
            return this.list.GetEnumerator();
        }

        #endregion
    }
}
