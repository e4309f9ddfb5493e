/*
 * Supplies a provider application name from configuration, falling back to "/", and tries to
 * restart the running web application, first by unloading its app domain and, if that throws, by
 * touching web.config.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Web;

namespace Telerik
{
    public static class ApplicationHelper
    {
        public static string GetApplication(NameValueCollection config)
        {
            var name = config["applicationName"];
            if (string.IsNullOrEmpty(name))
            {
                // A missing or empty applicationName setting yields "/", so callers always receive
                // a non-empty name.
                name = "/";
            }

            return name;
        }

        public static bool TryRestartWebApplication()
        {
            bool restarted = false;
            try
            {
                HttpRuntime.UnloadAppDomain();
                restarted = true;
            }
            catch
            {
            }
            // Success here means the unload call did not throw, so no further restart trigger is
            // needed.
            if (restarted)
            {
                return true;
            }

            // the application domain could not be unloaded: modify web.config to force the application to restart
            var httpContext = HttpContext.Current;
            if (httpContext != null)
            {
                var configPath = Path.Combine(httpContext.Request.PhysicalApplicationPath, "web.config");
                try
                {
                    // Setting web.config's last-write time to now is the fallback restart trigger;
                    // if it throws, the method reports false.
                    File.SetLastWriteTimeUtc(configPath, DateTime.UtcNow);
                }
                catch
                {
                    return false;
                }
            }

            return true;
        }
    }
}
