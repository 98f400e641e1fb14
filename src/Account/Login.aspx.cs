/*
 * Handles local password sign-in. On load it points both the register link and the
 * external-provider control at the incoming ReturnUrl. On submit it has the Identity sign-in
 * manager check the credentials. The result then routes the user to the return URL, the lockout
 * page, the two-factor page, or an inline error.
 */
using System;
using System.Web;
using System.Web.UI;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin.Security;
using GALRINEX.Models;

namespace GALRINEX.Account
{
    public partial class Login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // A relative URL, so it resolves against the current Account folder.
            RegisterHyperLink.NavigateUrl = "Register";

            // The external-login control gets the raw value; only the register link below gets an
            // encoded copy.
            OpenAuthLogin.ReturnUrl = Request.QueryString["ReturnUrl"];

            // Encoded so it can be appended as a query value. When ReturnUrl is absent,
            // UrlEncode(null) gives null, and the link stays as plain "Register".
            var returnUrl = HttpUtility.UrlEncode(Request.QueryString["ReturnUrl"]);
            if (!String.IsNullOrEmpty(returnUrl))
            {
                RegisterHyperLink.NavigateUrl += "?ReturnUrl=" + returnUrl;
            }
        }

        protected void LogIn(object sender, EventArgs e)
        {
            if (IsValid)
            {
                // Validar el usuario con contraseña
                var signinManager = Context.GetOwinContext().GetUserManager<ApplicationSignInManager>();

                // Esto no cuenta los errores de inicio de sesión para el bloqueo de cuenta
                // Para habilitar los errores de contraseña producen un bloqueo, cambiar a shouldLockout: true
                var result = signinManager.PasswordSignIn(Email.Text, Password.Text, RememberMe.Checked, shouldLockout: false);

                switch (result)
                {
                    case SignInStatus.Success:
                        // Redirection is left to IdentityHelper, which receives the raw ReturnUrl
                        // from the query string.
                        IdentityHelper.RedirectToReturnUrl(Request.QueryString["ReturnUrl"], Response);
                        break;
                    // Reached when the store already marks the account as locked, even though
                    // failed passwords here do not add to lockout.
                    case SignInStatus.LockedOut:
                        Response.Redirect("/Account/Lockout");
                        break;
                    case SignInStatus.RequiresVerification:
                        // ReturnUrl and the RememberMe choice are passed on so the two-factor page
                        // can finish this same sign-in. The final true ends the response right
                        // after the redirect.
                        Response.Redirect(String.Format("/Account/TwoFactorAuthenticationSignIn?ReturnUrl={0}&RememberMe={1}", 
                                                        HttpUtility.UrlEncode(Request.QueryString["ReturnUrl"]),
                                                        RememberMe.Checked),
                                          true);
                        break;
                    case SignInStatus.Failure:
                    // Failure and any unknown status share one message, so the user is not told
                    // whether the email or the password was wrong.
                    default:
                        FailureText.Text = "Intento de inicio de sesión no válido";
                        ErrorMessage.Visible = true;
                        break;
                }
            }
        }
    }
}
