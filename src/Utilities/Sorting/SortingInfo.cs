/*
 * Represents a sort request as a field expression plus a ListSortDirection, and parses text of the
 * form "Field" or "Field DIR" into it.
 */
using System;
using System.ComponentModel;

namespace Telerik.Utilities.Sorting
{
    public class SortingInfo
    {
        private System.ComponentModel.ListSortDirection direction;
        private string expression;

        /// <summary>
        /// Defaults to Ascending when no direction is given.
        /// </summary>
        public SortingInfo(string expression) :
            this(expression, System.ComponentModel.ListSortDirection.Ascending)
        {
        }

        public SortingInfo(string expression, System.ComponentModel.ListSortDirection direction)
        {
            this.expression = expression;
            this.direction = direction;
        }

        /// <summary>
        /// Returns false with a null result for null or empty input or for more than two
        /// space-separated tokens; otherwise returns true with the parsed instance.
        /// </summary>
        public static bool TryParse(string sortExpression, out SortingInfo sortingInfo)
        {
            sortingInfo = null;

            if (!string.IsNullOrEmpty(sortExpression))
            {
                String direction = null;

                // RemoveEmptyEntries collapses repeated spaces, so "Name   desc" splits into
                // exactly two parts, "Name" and "desc".
                string[] parts = sortExpression.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                String field = parts[0].Trim();

                if (parts.Length == 1)
                {
                    sortingInfo = new SortingInfo(field);
                }
                else if (parts.Length == 2)
                {
                    direction = parts[1].Trim();
                    // Only "DESC" in any letter case selects Descending; any other second token,
                    // such as "down" or "ASC", gives Ascending.
                    System.ComponentModel.ListSortDirection sortDirection =
                        string.Equals(direction, "DESC", StringComparison.OrdinalIgnoreCase) ?
                        System.ComponentModel.ListSortDirection.Descending :
                        System.ComponentModel.ListSortDirection.Ascending;

                    sortingInfo = new SortingInfo(field, sortDirection);
                }
                else
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        public string Expression
        {
            get
            {
                return this.expression;
            }
        }

        public System.ComponentModel.ListSortDirection Direction
        {
            get
            {
                return this.direction;
            }
        }
    }
}
