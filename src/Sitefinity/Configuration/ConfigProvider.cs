/*
 * Base for configuration providers. It builds each section type once and has the subclass fill it
 * through LoadSection. It then keeps the filled instance per provider, keyed by its Type, so later
 * requests return the same object.
 */
using System;
using System.Collections.Generic;
using System.Configuration.Provider;

namespace Telerik.Sitefinity.Configuration
{
    public abstract class ConfigProvider : ProviderBase
    {
        #region Private Members

        private Dictionary<Type, ConfigSection> sections = new Dictionary<Type, ConfigSection>();
        private object sectionsLock = new object();

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the dictionary of cached configuration sections.
        /// </summary>
        /// <value>The sections.</value>
        protected Dictionary<Type, ConfigSection> Sections
        {
            get
            {
                // Returns the live cache, not a copy, so derived providers see and change the same
                // entries that GetSection uses.
                return this.sections;
            }
        }

        /// <summary>
        /// Loads the section content from the storage.
        /// </summary>
        /// <param name="section">The section.</param>
        public abstract void LoadSection(ConfigSection section);

        /// <summary>
        /// Saves the section to the storage.
        /// </summary>
        /// <param name="section">The section.</param>
        public abstract void SaveSection(ConfigSection section);

        #endregion

        #region Public methods

        /// <summary>
        /// Gets the configuration section. Creates the section instance and caches it.
        /// </summary>
        /// <typeparam name="TSection">The type of the section.</typeparam>
        public virtual TSection GetSection<TSection>() where TSection : ConfigSection, new()
        {
            ConfigSection sec = null;
            // The lookup is made inside the lock so that two threads which both ask for a new
            // section create and load only one instance.
            lock (this.sectionsLock)
            {
                if (this.sections.TryGetValue(typeof(TSection), out sec))
                    return (TSection)sec;

                sec = Activator.CreateInstance<TSection>();
                // Loading happens before the section is stored. If LoadSection throws, nothing is
                // cached and the next call starts over.
                this.LoadSection(sec);
                this.sections.Add(typeof(TSection), sec);
            }
            return (TSection)sec;
        }

        #endregion
    }
}
