// Stand-in for OWIN and Katana (Owin, Microsoft.Owin, Microsoft.Owin.Security[.Cookies] and
// Microsoft.Owin.Host.SystemWeb), which the package registry here does not serve. OwinHttpModule,
// registered in Web.config, runs the project's [assembly: OwinStartup] class once, fills a per-request
// OWIN context from its CreatePerOwinContext factories and turns the sign-in cookie, protected with
// System.Web's machine key, back into Context.User on every request.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Claims;
using System.Text;
using System.Web;
using System.Web.Compilation;
using System.Web.Security;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin;
using Microsoft.Owin.Host.SystemWeb;
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.Cookies;
using Owin;

namespace Owin
{
    public interface IAppBuilder
    {
        IDictionary<string, object> Properties { get; }
    }

    public static class AppBuilderExtensions
    {
        public static IAppBuilder CreatePerOwinContext<T>(this IAppBuilder app, Func<T> createCallback) =>
            app.CreatePerOwinContext<T>((options, context) => createCallback());

        public static IAppBuilder CreatePerOwinContext<T>(this IAppBuilder app, Func<IdentityFactoryOptions<T>, IOwinContext, T> createCallback)
        {
            app.Properties[typeof(T).AssemblyQualifiedName] = (Func<IOwinContext, object>)(context => createCallback(new IdentityFactoryOptions<T>(), context));
            return app;
        }

        public static IAppBuilder UseCookieAuthentication(this IAppBuilder app, CookieAuthenticationOptions options)
        {
            app.Properties[typeof(CookieAuthenticationOptions).FullName] = options;
            return app;
        }
    }
}

namespace Microsoft.Owin
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class OwinStartupAttribute : Attribute
    {
        public OwinStartupAttribute(Type startupType)
        {
            StartupType = startupType;
        }

        public Type StartupType { get; private set; }
    }

    public interface IOwinContext
    {
        IAuthenticationManager Authentication { get; }
        T Get<T>(string key);
    }

    /// <summary>
    /// One per request: each registered object is made by its factory on first use, then kept.
    /// </summary>
    internal class OwinContext : IOwinContext
    {
        private readonly Dictionary<string, object> environment = new Dictionary<string, object>();

        public OwinContext(HttpContext context)
        {
            Authentication = new CookieAuthenticationManager(context);
        }

        public IAuthenticationManager Authentication { get; private set; }

        public T Get<T>(string key)
        {
            object value;
            // Objects are made on first Get and never disposed; Katana's CreatePerOwinContext
            // makes one as each request starts and disposes it when the request ends.
            if (!environment.TryGetValue(key, out value))
                environment[key] = value = ((Func<IOwinContext, object>)OwinHttpModule.Startup.Properties[key])(this);
            return (T)value;
        }
    }
}

namespace Microsoft.Owin.Security
{
    public class AuthenticationProperties
    {
        public bool IsPersistent { get; set; }
    }

    public interface IAuthenticationManager
    {
        void SignIn(AuthenticationProperties properties, params ClaimsIdentity[] identities);
        void SignOut(params string[] authenticationTypes);
    }
}

namespace Microsoft.Owin.Security.Cookies
{
    public class CookieAuthenticationOptions
    {
        public string AuthenticationType { get; set; }
    }

    /// <summary>
    /// The cookie holds the identity's type and claims, one "type TAB value" line each, protected with
    /// MachineKey; a persistent sign-in keeps it for 14 days.
    /// </summary>
    internal class CookieAuthenticationManager : IAuthenticationManager
    {
        private readonly HttpContext context;
        private readonly string name;

        public CookieAuthenticationManager(HttpContext context)
        {
            this.context = context;
            name = ".AspNet." + ((CookieAuthenticationOptions)OwinHttpModule.Startup.Properties[typeof(CookieAuthenticationOptions).FullName]).AuthenticationType;
        }

        public void SignIn(AuthenticationProperties properties, params ClaimsIdentity[] identities)
        {
            var lines = new[] { identities[0].AuthenticationType }.Concat(identities[0].Claims.Select(c => c.Type + "\t" + c.Value));
            // The protected text carries no issue or expiry time, so any old cookie still reads
            // back; Katana's cookie middleware also checks the ticket's expiry.
            var value = Convert.ToBase64String(MachineKey.Protect(Encoding.UTF8.GetBytes(string.Join("\n", lines)), name));
            var cookie = new HttpCookie(name, value) { HttpOnly = true };
            if (properties.IsPersistent) cookie.Expires = DateTime.Now.AddDays(14);
            context.Response.Cookies.Set(cookie);
        }

        public void SignOut(params string[] authenticationTypes)
        {
            context.Response.Cookies.Set(new HttpCookie(name, "") { Expires = DateTime.Now.AddDays(-1) });
        }

        public ClaimsPrincipal ReadUser()
        {
            try
            {
                var text = Encoding.UTF8.GetString(MachineKey.Unprotect(Convert.FromBase64String(context.Request.Cookies[name].Value), name));
                var lines = text.Split('\n');
                return new ClaimsPrincipal(new ClaimsIdentity(lines.Skip(1).Select(l => l.Split('\t')).Select(p => new Claim(p[0], p[1])), lines[0]));
            }
            catch (Exception)
            {
                // No cookie, or one this site did not protect: an anonymous visitor.
                return new ClaimsPrincipal(new ClaimsIdentity());
            }
        }
    }
}

namespace Microsoft.Owin.Host.SystemWeb
{
    public class OwinHttpModule : IHttpModule, IAppBuilder
    {
        private static readonly object StartupLock = new object();

        /// <summary>What the project's Startup registered; set once per application.</summary>
        internal static IAppBuilder Startup { get; private set; }

        public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();

        public void Init(HttpApplication application)
        {
            lock (StartupLock)
            {
                if (Startup == null)
                {
                    var type = BuildManager.GetReferencedAssemblies().Cast<Assembly>()
                        .Select(a => a.GetCustomAttribute<OwinStartupAttribute>()).First(a => a != null).StartupType;
                    type.GetMethod("Configuration").Invoke(Activator.CreateInstance(type), new object[] { this });
                    Startup = this;
                }
            }
            application.AuthenticateRequest += (sender, e) =>
            {
                var context = ((HttpApplication)sender).Context;
                context.User = ((CookieAuthenticationManager)context.GetOwinContext().Authentication).ReadUser();
            };
        }

        public void Dispose()
        {
        }
    }
}

namespace System.Web
{
    public static class HttpContextExtensions
    {
        public static IOwinContext GetOwinContext(this HttpContext context)
        {
            var owin = context.Items[typeof(IOwinContext).FullName] as IOwinContext;
            if (owin == null) context.Items[typeof(IOwinContext).FullName] = owin = new OwinContext(context);
            return owin;
        }
    }
}
