using System;
using System.Web.Caching;

namespace Telerik.Caching
{
    /// <summary>
    /// Base class for all caching objects which support dependency.
    /// </summary>
    public class CacheDependencyBase : CacheDependency
    {
        /// <summary>
        /// Holds the cache dependency key.
        /// </summary>
        protected int key;

        private string[] commands;

        /// <summary>
        /// Initializes an instance of <c>CacheDependencyBase</c>.
        /// </summary>
        /// <param name="key">The dependancy key.</param>
        /// <param name="commands">The commands that should trigger dependancy.</param>
        public CacheDependencyBase(int key, string[] commands)
        {
            this.key = key;
            this.commands = commands;
            CacheDependencyHandler.Current.Subscribe(this.key, this.OnChanged, this);
            FinishInit();
        }

        /// <summary>
        /// Handler which is called when some changes are made in the database.
        /// Checks if the commands trigger a dependency notification.
        /// </summary>
        /// <param name="sender">The Source.</param>
        /// <param name="e">The event data.</param>
        protected virtual void OnChanged(object sender, EventArgs e)
        {
            var args = e as ExecutedEventArgs;
            if (args != null)
            {
                if (commands == null)
                {
                    NotifyDependencyChanged(sender, e);
                }
                else
                {
                    foreach (var command in commands)
                    {
                        if (command.Equals(args.CommandName))
                        {
                            NotifyDependencyChanged(sender, e);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Releases the cache subscribers.
        /// </summary>
        protected override void DependencyDispose()
        {
            CacheDependencyHandler.Current.Unsubscribe(this.key, this.OnChanged, this);
            base.DependencyDispose();
        }

        /// <summary>
        /// Creates a unique ID for the dependency instance.
        /// </summary>
        public override string GetUniqueID()
        {
            string baseID = key.ToString();

            if (commands != null && commands.Length > 0)
                return baseID + string.Join("_", commands);

            return baseID;
        }
    }
}
