/*
 * Starts phone-number confirmation for the signed-in user. It asks the Identity user manager for a
 * change-phone token tied to the typed number, texts that token if an SMS service is set up, then
 * redirects to the verification page with the number in the query string.
 */
using System;
using System.Web;
using System.Web.UI;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.Owin;
using GALRINEX.Models;

namespace GALRINEX.Account
{
    public partial class AddPhoneNumber : System.Web.UI.Page
    {
        protected void PhoneNumber_Click(object sender, EventArgs e)
        {
            var manager = Context.GetOwinContext().GetUserManager<ApplicationUserManager>();
            // The token is bound to both the current user id and this exact number, so
            // verification has to present the same number.
            var code = manager.GenerateChangePhoneNumberToken(User.Identity.GetUserId(), PhoneNumber.Text);
            // With no SmsService registered, no text is sent, but the redirect below still
            // happens.
            if (manager.SmsService != null)
            {
                var message = new IdentityMessage
                {
                    Destination = PhoneNumber.Text,
                    Body = "Su código de seguridad es " + code
                };
                manager.SmsService.Send(message);
            }
            // UrlEncode keeps characters such as '+' in an international number from being read
            // back as a space.
            Response.Redirect("/Account/VerifyPhoneNumber?PhoneNumber=" + HttpUtility.UrlEncode(PhoneNumber.Text));
        }
    }
}
