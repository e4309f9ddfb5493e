using System;
using System.Collections;
using System.Collections.Generic;
using Telerik.Utilities.Reflection;

namespace Telerik.Utilities.Sorting
{
	/// <summary>
	/// Defines a sorting algorithm
	/// </summary>
	public interface ISorter
	{
		/// <summary>
		/// Sorts items in a list
		/// </summary>
		/// <param name="list">Items that need sorting</param>
		void Sort(IList list);
	}

	/// <summary>
	/// Intended for internal use only.
	/// Defines requirements for sorting algorithms
	/// </summary>
	public interface ISwap
	{
		/// <summary>
		/// Swaps the two values at the specified indexes.
		/// </summary>
		/// <param name="array">Array.</param>
		/// <param name="left">Left index.</param>
		/// <param name="right">Right index.</param>
		void Swap(IList array, int left, int right);
		
		/// <summary>
		/// Sets the object at the specified location to the passed object.
		/// </summary>
		/// <param name="array">Array.</param>
		/// <param name="left">Destination index.</param>
		/// <param name="right">Source index.</param>
		void Set(IList array, int left, int right);

        /// <summary>
        /// Sets the specified object to a certain location
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="left">The left.</param>
        /// <param name="obj">The object.</param>
        void Set(IList array, int left, object obj);
	}
}
