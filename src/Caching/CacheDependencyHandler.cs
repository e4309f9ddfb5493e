using System;
using System.Collections.Generic;
using System.Timers;
using System.Configuration.Provider;
using System.Web.Caching;
using Telerik.Framework.Configuration;
using Telerik.Framework.Resources;
using Telerik.Utilities;

namespace Telerik.Caching
{
    /// <summary>
    /// Notifies for changes in the underlying database.
    /// Subscribers for notifications should be instances of class <c>CacheDependency</c>.
    /// </summary>
    public class CacheDependencyHandler
    {
        private static CacheDependencyHandler current = null;
        private static readonly object statlock = new object();

        private int publishingDependenciesCount;
        private System.Timers.Timer timer;
        private Dictionary<int, CacheDependencyNode> subscribers = new Dictionary<int, CacheDependencyNode>();
        private Dictionary<System.Type, List<EventHashDelegate>> delegates = new Dictionary<System.Type, List<EventHashDelegate>>();
        private readonly object syncRoot = new object();

        protected class CacheDependencyNode
        {
            private EventHandler change;
            public DateTime dateCreated = DateTime.Now;
            public IPublishingProvider publishingProvider;

            public event EventHandler Change
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    change += value;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    change -= value;
                }
            }

            public void OnChange(object sender, EventArgs e)
            {
                if (change != null)
                {
                    change(sender, e);
                }
            }

            public bool IsEmpty
            {
                get { return change == null; }
            }
        }

        private class PublishingCacheDependencyNode : CacheDependencyNode
        {
        }

        /// <summary>
        /// Gets a value indicating whether the Publishing service is enabled.
        /// </summary>
        /// <value>True if the service is enabled; otherwise, false.</value>
        public bool PublishingServiseEnabled
        {
            get { return this.timer != null; }
        }

        /// <summary>
        /// Enables the publishing service.
        /// </summary>
        /// <param name="checkInterval">The check interval.</param>
        protected internal void EnablePublishingService(double checkInterval)
        {
            this.timer = new System.Timers.Timer(checkInterval);
            this.timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
        }

        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            var cachedItemsToClear = new List<CacheDependencyNode>();
            lock (syncRoot)
            {
                foreach (var dependencyNode in subscribers.Values)
                {
                    if (dependencyNode.publishingProvider != null && dependencyNode.publishingProvider.CheckLastPublished(dependencyNode.dateCreated))
                    {
                        cachedItemsToClear.Add(dependencyNode);
                    }
                }
            }

            if (cachedItemsToClear.Count > 0)
            {
                foreach (var dependencyNode in cachedItemsToClear)
                {
                    var publishingProvider = dependencyNode.publishingProvider;
                    if (publishingProvider == null)
                        continue;
                    dependencyNode.OnChange(
                        publishingProvider,
                        new ExecutedEventArgs(
                            "NotifyPublishing",
                            Guid.Empty,
                            publishingProvider.GetType()));
                }
            }
        }

        /// <summary>
        /// Registers the cache dependancy, which will be notified if item of specified type is changed (inserted/updated/deleted).
        /// </summary>
        /// <param name="type">The type of the item.</param>
        /// <param name="handler">The delegate for getting the hash from the item.</param>
        public void RegisterCacheDependacy(System.Type type, EventHashDelegate handler)
        {
            List<EventHashDelegate> list;
            lock (syncRoot)
            {
                if (!delegates.TryGetValue(type, out list))
                {
                    list = new List<EventHashDelegate>();
                    delegates.Add(type, list);
                }

                if (!list.Contains(handler))
                {
                    list.Add(handler);
                }
            }
        }

        /// <summary>
        /// Subscribes for cache dependency identified by its hash.
        /// </summary>
        /// <param name="eventHash">The cache dependency hash.</param>
        /// <param name="handler">The subscriber update hadler.</param>
        public void Subscribe(int eventHash, EventHandler handler)
        {
            Subscribe(eventHash, handler, null);
        }

        /// <summary>
        /// Subscribes for cache dependency identified by its hash.
        /// </summary>
        /// <param name="eventHash">The cache dependency hash.</param>
        /// <param name="handler">The subscriber update hadler.</param>
        /// <param name="cacheDependency">The cache dependency that should trigger dependancy.</param>
        public void Subscribe(int eventHash, EventHandler handler, CacheDependency cacheDependency)
        {
            CacheDependencyNode node;
            lock (syncRoot)
            {
                if (!subscribers.TryGetValue(eventHash, out node))
                {
                    node = new CacheDependencyNode();
                    subscribers.Add(eventHash, node);
                    if (this.timer != null && cacheDependency != null && cacheDependency as IPublishingCacheDependency != null)
                    {
                        AddPublishingDependency((IPublishingCacheDependency)cacheDependency, node);
                    }
                }

                node.Change += handler;
            }
        }

        /// <summary>
        /// Unsubscribes subscriber for the cache dependency identified by its hash.
        /// </summary>
        /// <param name="eventHash">The cache dependency hash.</param>
        /// <param name="handler">The subscriber update hadler.</param>
        public void Unsubscribe(int eventHash, EventHandler handler)
        {
            Unsubscribe(eventHash, handler, null);
        }

        /// <summary>
        /// Unsubscribes subscriber for the cache dependency identified by its hash.
        /// </summary>
        /// <param name="eventHash">The cache dependency hash.</param>
        /// <param name="handler">The subscriber update hadler.</param>
        /// <param name="cacheDependency">The cache dependency that should trigger dependancy.</param>
        public void Unsubscribe(int eventHash, EventHandler handler, CacheDependency cacheDependency)
        {
            CacheDependencyNode node;
            lock (syncRoot)
            {
                if (subscribers.TryGetValue(eventHash, out node))
                {
                    node.Change -= handler;
                    if (node.IsEmpty)
                    {
                        if (this.timer != null && cacheDependency != null && cacheDependency as IPublishingCacheDependency != null)
                        {
                            RemovePublishingDependency((IPublishingCacheDependency)cacheDependency, node);
                        }
                        subscribers.Remove(eventHash);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the <c>Executed</c> event of the provider of class <c>ItemProvider</c> and notifies subscribers.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The event date.</param>
        public virtual void Notify(ProviderBase sender, ExecutedEventArgs e)
        {
            if (e.ItemType != null)
            {
                if (e.ItemType.IsInterface)
                {
                    Notify(e.ItemType, sender, e);
                    return;
                }

                Type[] interfaces = e.ItemType.GetInterfaces();

                foreach (Type itemType in interfaces)
                {
                    Notify(itemType, sender, e);
                }
            }
        }

        /// <summary>
        /// Handles the <c>Executed</c> event of the provider of class <c>ItemProvider</c> and notifies subscribers.
        /// </summary>
        /// <param name="type">Type of the item that was saved/deleted.</param>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The event date.</param>
        public virtual void Notify(Type type, ProviderBase sender, ExecutedEventArgs e)
        {
            List<EventHashDelegate> handlers;
            int hash;
            lock (syncRoot)
            {
                if (delegates.TryGetValue(type, out handlers))
                {
                    foreach (var handler in handlers)
                    {
                        hash = handler(sender, e);

                        // If hash value is 0, it should be skipped
                        if (hash != 0 && OnNotifying(hash, sender, e))
                        {
                            Notify(hash, sender, e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether notification should be raised if 
        /// the event that should notify is evoked in the provider.
        /// You should override this method if 
        /// additional filtering for the notification is necessary.
        /// This method is called when the provider's <c>Executed</c>
        /// is evoked before the <c>Notify</c> method is called.
        /// </summary>
        /// <param name="eventHash">The cache dependency hash.</param>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The event date.</param>
        /// <returns>True, if the notification should be raised; false otherwise.</returns>
        protected virtual bool OnNotifying(int eventHash, ProviderBase sender, ExecutedEventArgs e)
        {
            return true;
        }

        /// <summary>
        /// Raises the notification for handlers subscribed for the
        /// dependency identified by its hash code.
        /// Here you should add all additional operations when an item in the database is
        /// changed.
        /// </summary>
        /// <param name="eventHash">The hash code.</param>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The event date.</param>
        protected virtual void Notify(int eventHash, ProviderBase sender, ExecutedEventArgs e)
        {
            CacheDependencyNode node;
            if (subscribers.TryGetValue(eventHash, out node))
            {
                node.OnChange(sender, e);
            }
        }

        protected virtual void AddPublishingDependency(IPublishingCacheDependency dependency, CacheDependencyNode node)
        {
            node.publishingProvider = dependency.GetProvider() as IPublishingProvider;
            if (node.publishingProvider == null)
            {
                return;
            }

            if (this.publishingDependenciesCount == 0)
                timer.Start();

            this.publishingDependenciesCount++;
        }

        protected virtual void RemovePublishingDependency(IPublishingCacheDependency dependency, CacheDependencyNode node)
        {
            if (node.publishingProvider == null)
            {
                return;
            }

            node.publishingProvider = null;
            this.publishingDependenciesCount--;

            if (this.publishingDependenciesCount == 0)
                this.timer.Stop();
        }

        /// <summary>
        /// Gets the current cache depedancy handler.
        /// </summary>
        /// <value>The current cache depedancy handler.</value>
        public static CacheDependencyHandler Current
        {
            get
            {
                if (current == null)
                {
                    lock (statlock)
                    {
                        if (current == null)
                        {
                            CacheDependencyHandler handler = null;
                            if (ConfigHelper.Handler.Caching.CacheDependency.Mode == CacheDependancyMode.InMemory)
                            {
                                handler = new CacheDependencyHandler();
                            }
                            else
                            {
                                object[] parameters = null;
                                string type;
                                if (ConfigHelper.Handler.Caching.CacheDependency.Mode == CacheDependancyMode.InDatabase)
                                {
                                    type = "Telerik.DataAccess.DatabaseCacheDependencyHandler";
                                    parameters = new object[]
                                    {
                                        ConfigHelper.Handler.Caching.CacheDependency.CheckExpriredInterval,
                                        ConfigHelper.Handler.Caching.CacheDependency.ConnectionStringName
                                    };
                                }
                                else
                                {
                                    type = ConfigHelper.Handler.Caching.CacheDependency.Type;
                                }

                                if (!string.IsNullOrEmpty(type))
                                {
                                    System.Type itemType = TypeResolutionService.ResolveType(type, true);
                                    if (!typeof(CacheDependencyHandler).IsAssignableFrom(itemType))
                                    {
                                        throw new ArgumentException(Messages.E0001 + " " + typeof(CacheDependencyHandler).Name);
                                    }

                                    handler = (CacheDependencyHandler)Activator.CreateInstance(itemType, parameters);
                                }
                            }

                            if (handler != null && ConfigHelper.Handler.Caching.CacheDependency.EnablePublishingService)
                            {
                                handler.EnablePublishingService(ConfigHelper.Handler.Caching.CacheDependency.CheckPublishingInterval);
                            }

                            current = handler;
                        }
                    }
                }

                return current;
            }
            set
            {
                lock (statlock)
                {
                    if (current != null)
                    {
                        value.subscribers = current.subscribers;
                        value.delegates = current.delegates;
                    }

                    current = value;
                }
            }
        }
    }
}
