using System;
using System.Web;
using System.Web.UI;

namespace GALRINEX.Account
{
    public partial class OpenAuthProviders : System.Web.UI.UserControl
    {
        /// <summary>
        /// Where a sign-in through an external provider returns; no provider is registered.
        /// </summary>
        public string ReturnUrl { get; set; }
    }
}
