/*
 * Checks the caching layer through CachingManager. A manager is built from the default provider or
 * a named provider, and items are stored and removed through it. Named managers that cannot be
 * built raise provider or configuration errors. A dependency registered for an item type drops a
 * cached item when a listed command is reported for that item. The expected durations, expiration
 * modes and provider types come from the process-wide configuration shared by the Application
 * collection.
 */
using System;
using System.Configuration;
using System.Configuration.Provider;
using Telerik.Caching;
using Xunit;

namespace Telerik.Framework.Tests
{
    [Collection("Application")]
    public class CachingTests
    {
        [Fact]
        public void CachingManagerStoresThroughTheConfiguredProviders()
        {
            // The parameterless manager uses the default provider; the 60 duration and sliding
            // expiration checked below are configured values and are not set in this code.
            var memory = new CachingManager();
            Assert.IsType<MemoryCachingProvider>(memory.Provider);
            Assert.Equal(60, memory.Duration);
            Assert.True(memory.SlidingExpiration);

            memory.Insert("key", "value");
            Assert.Equal("value", memory.Get("key"));
            Assert.Equal("value", memory.Remove("key"));
            Assert.Null(memory.Get("key"));

            var aspnet = new CachingManager("aspnet");
            Assert.IsType<AspNetCachingProvider>(aspnet.Provider);
            Assert.Equal(30, aspnet.Duration);
            Assert.False(aspnet.SlidingExpiration);
            // The value goes in under the same key the memory manager has just removed, with null
            // as the dependency and settings from CreateCacheSettings. The later null from the
            // memory manager shows the two providers keep separate stores.
            aspnet.Insert("key", 5, null, aspnet.CreateCacheSettings());
            Assert.Equal(5, aspnet.Get("key"));
            Assert.Null(memory.Get("key"));
        }

        [Fact]
        public void ProvidersThatCannotBeMadeAreReported()
        {
            Assert.True(CachingManager.Providers.ContainsKey("memory"));
            Assert.False(CachingManager.Providers.ContainsKey("unresolved"));

            // A provider with an unusable duration fails with ProviderException. The name
            // unresolved, absent from Providers, and notListed, whose name appears in the message,
            // both fail with ConfigurationErrorsException.
            var duration = Assert.Throws<ProviderException>(() => new CachingManager("badDuration"));
            Assert.Contains("duration", duration.Message);
            Assert.Throws<ConfigurationErrorsException>(() => new CachingManager("unresolved"));
            var unknown = Assert.Throws<ConfigurationErrorsException>(() => new CachingManager("notListed"));
            Assert.Contains("notListed", unknown.Message);
        }

        [Fact]
        public void ListedCommandOnTheItemTypeRemovesTheDependentItem()
        {
            // The registration below goes through whatever handler is current, so the test first
            // checks that it is the data-access handler.
            Assert.Equal("Telerik.DataAccess.DatabaseCacheDependencyHandler", CacheDependencyHandler.Current.GetType().FullName);

            // The callback maps a reported item ID to its hash code, the same number the
            // dependency below is built from.
            CacheDependencyHandler.Current.RegisterCacheDependacy(typeof(ITestItem), (sender, e) => e.ItemID.GetHashCode());
            var cache = new CachingManager("eventful");
            var provider = (EventfulCachingProvider)cache.Provider;
            Guid id = Guid.NewGuid(), other = Guid.NewGuid();
            // The dependency lists Update and Delete. Read on the right ID and Update on another
            // ID both leave the item in place; only Delete on the same ID removes it.
            cache.Insert("item", "data", new CacheDependencyBase(id.GetHashCode(), new[] { "Update", "Delete" }));

            provider.Report("Read", id);
            provider.Report("Update", other);
            Assert.Equal("data", cache.Get("item"));

            provider.Report("Delete", id);
            Assert.Null(cache.Get("item"));
        }
    }
}
