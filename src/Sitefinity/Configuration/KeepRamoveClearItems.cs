/*
 * Attribute carrying one boolean, Keep, fixed at construction; ViewModeControlSettings applies it
 * to its Views list.
 */
using System;

namespace Telerik.Sitefinity.Configuration
{
    /// <summary>
    /// Summary description for KeepRamoveClearItems
    /// </summary>
    public class KeepRamoveClearItems : Attribute
    {
        /// <summary>
        /// With no AttributeUsage declared, the attribute can be placed on any target, once per
        /// target.
        /// </summary>
        private bool keep;

        /// <summary>
        /// Initializes a new instance of the <see cref="KeepRamoveClearItems"/> class.
        /// </summary>
        public KeepRamoveClearItems() : this(true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeepRamoveClearItems"/> class.
        /// </summary>
        /// <param name="keep">if set to <c>true</c> [keep].</param>
        public KeepRamoveClearItems(bool keep)
        {
            // The parameterless form chains here with true, so the bare attribute means Keep is
            // true and only an explicit false turns it off.
            this.keep = keep;
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="KeepRamoveClearItems"/> is keep.
        /// </summary>
        /// <value><c>true</c> if keep; otherwise, <c>false</c>.</value>
        public bool Keep
        {
            get
            { 
                return this.keep; 
            }
        }
    }
}
