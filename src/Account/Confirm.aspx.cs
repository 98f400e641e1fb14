/*
 * Confirms a user's email address from the code and user id carried in the request. The success
 * placeholder shows only when both values are present and the Identity user manager accepts the
 * pair. Every other case shows the error placeholder: a missing value, a rejected code, or a
 * failed result.
 */
using System;
using System.Web;
using System.Web.UI;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin.Security;
using GALRINEX.Models;

namespace GALRINEX.Account
{
    public partial class Confirm : System.Web.UI.Page
    {
        protected string StatusMessage
        {
            get;
            private set;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            var code = IdentityHelper.GetCodeFromRequest(Request);
            var userId = IdentityHelper.GetUserIdFromRequest(Request);
            // If either value is missing, the manager call is skipped and control falls through to
            // the error branch.
            if (code != null && userId != null)
            {
                var manager = Context.GetOwinContext().GetUserManager<ApplicationUserManager>();
                var result = manager.ConfirmEmail(userId, code);
                if (result.Succeeded)
                {
                    successPanel.Visible = true;
                    // Returning here skips the lines below, which hide the success panel and show
                    // the error panel.
                    return;
                }
            }
            successPanel.Visible = false;
            errorPanel.Visible = true;
        }
    }
}
