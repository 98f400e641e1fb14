/*
 * Checks a forgotten-password request. The typed email is looked up as a user name, and only a
 * user whose email is confirmed gets past the form. Otherwise an error message is shown. No reset
 * token or message is produced here.
 */
using System;
using System.Web;
using System.Web.UI;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.Owin;
using GALRINEX.Models;

namespace GALRINEX.Account
{
    public partial class ForgotPassword : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void Forgot(object sender, EventArgs e)
        {
            // IsValid reflects the page validators; when they fail, nothing happens and the form
            // stays as it was.
            if (IsValid)
            {
                var manager = Context.GetOwinContext().GetUserManager<ApplicationUserManager>();
                // The email box is matched against user names, not against a separate email field.
                var user = manager.FindByName(Email.Text);
                if (user == null || !manager.IsEmailConfirmed(user.Id))
                {
                    FailureText.Text = "El usuario no existe o no se ha confirmado.";
                    ErrorMessage.Visible = true;
                    return;
                }

                // On success the input form is hidden and the DisplayEmail placeholder is shown in
                // its place.
                loginForm.Visible = false;
                DisplayEmail.Visible = true;
            }
        }
    }
}
