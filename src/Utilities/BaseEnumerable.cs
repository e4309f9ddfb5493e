/*
 * Lets a sequence of a derived type TSub be consumed as a sequence of its base type TBase without
 * copying: BaseEnumerable hands out a BaseEnumerator that wraps the source's enumerator and
 * forwards MoveNext, Reset, Dispose and Current, upcasting each element as it is read.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Telerik.Utilities
{
    public class BaseEnumerable<TBase, TSub> : IEnumerable<TBase> where TSub : TBase
    {
        IEnumerable<TSub> subEnumerable;

        public BaseEnumerable(IEnumerable<TSub> subEnumerable)
        {
            this.subEnumerable = subEnumerable;
        }

        #region IEnumerable<TBase> Members

        public IEnumerator<TBase> GetEnumerator()
        {
            // Each call creates a new wrapper over a new enumerator of the source, so separate
            // loops keep separate positions.
            return new BaseEnumerator<TBase, TSub>(subEnumerable);
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic path returns the source's own enumerator directly; the elements are
            // the same objects, typed only as object.
            return subEnumerable.GetEnumerator();
        }

        #endregion
    }

    public class BaseEnumerator<TBase, TSub> : IEnumerator<TBase> where TSub : TBase
    {
        IEnumerator<TSub> subEnumerator;

        public BaseEnumerator(IEnumerable<TSub> subEnumerable)
        {
            this.subEnumerator = subEnumerable.GetEnumerator();
        }

        public BaseEnumerator(IEnumerator<TSub> subEnumerator)
        {
            this.subEnumerator = subEnumerator;
        }

        #region IEnumerator<TBase> Members

        public TBase Current
        {
            get { return this.subEnumerator.Current; }
        }

        public bool MoveNext()
        {
            return this.subEnumerator.MoveNext();
        }

        #endregion

        #region IEnumerator Members

        public void Reset()
        {
            this.subEnumerator.Reset();
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            this.subEnumerator.Dispose();
        }

        #endregion

        #region IEnumerator Members

        /// <summary>
        /// Routes through the typed Current so both views yield the same element.
        /// </summary>
        object IEnumerator.Current
        {
            get { return this.Current; }
        }

        #endregion
    }
}
