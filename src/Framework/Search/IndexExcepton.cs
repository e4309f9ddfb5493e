/*
 * Exception raised for indexing failures, with an optional inner exception passed to the base
 * class.
 */
using System;
using System.Security.Permissions;

namespace Telerik.Framework.Search
{
    public class IndexExcepton : Exception
    {
        public IndexExcepton(string message) : base(message)
        {
        }

        public IndexExcepton(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
