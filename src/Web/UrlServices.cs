using System;
using System.Collections.Generic;

namespace Telerik.Web
{
    /// <summary>
    /// Provides helper methods for registration and retrieval of <see cref="IUrlService"/>.
    /// </summary>
    public static class UrlServices
    {
        public const string LanguageServiceKey = "LanguageService";
        public const string ContentServiceKey = "ContentService";

        private static Dictionary<string, IUrlService> services;

        static UrlServices()
        {
            services = new Dictionary<string, IUrlService>();
        }


        /// <summary>
        /// Gets the language service.
        /// </summary>
        /// <returns></returns>
        public static IUrlService GetLanguageService()
        {
            return GetService(LanguageServiceKey);
        }

        /// <summary>
        /// Gets the content service.
        /// </summary>
        /// <returns></returns>
        public static IUrlService GetContentService()
        {
            return GetService(ContentServiceKey);
        }

        /// <summary>
        /// Registers the service.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="service">The service.</param>
        public static void RegisterService(string name, IUrlService service)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            if (service == null)
            {
                throw new ArgumentNullException("service");
            }

            services[name] = service;
        }

        /// <summary>
        /// Gets the named service.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The service in case of success; <c>null</c> otherwise.</returns>
        public static IUrlService GetService(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            IUrlService service;
            if (services.TryGetValue(name, out service))
            {
                return service;
            }


            return null;
        }
    }
}
