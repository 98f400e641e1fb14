using System;
using System.IO;
using System.Web;

namespace GALRINEX
{
    public class Global : HttpApplication
    {
        /// <summary>
        /// An extensionless path ("/Account/Lockout") is served by its .aspx page when that file exists.
        /// </summary>
        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            string path = Request.AppRelativeCurrentExecutionFilePath;
            if (Path.GetExtension(path) == "" && File.Exists(Server.MapPath(path + ".aspx")))
            {
                Context.RewritePath(path + ".aspx", false);
            }
        }
    }
}
