using System;
using System.Net.Mail;
using System.Security.Claims;
using System.Threading.Tasks;
using System.Web;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin;
using Microsoft.Owin.Security;
using GALRINEX.Models;

namespace GALRINEX
{
    public class EmailService : IIdentityMessageService
    {
        /// <summary>
        /// Sends an HTML message from and through the SMTP server of Web.config's mailSettings.
        /// </summary>
        public Task SendAsync(IdentityMessage message)
        {
            // Sends synchronously, then returns a completed task, so an SMTP failure is thrown by
            // SendAsync itself rather than carried in the task.
            using (var mail = new MailMessage())
            using (var smtp = new SmtpClient())
            {
                // An empty or malformed Destination throws here, before anything is sent.
                mail.To.Add(message.Destination);
                mail.Subject = message.Subject;
                mail.Body = message.Body;
                mail.IsBodyHtml = true;
                smtp.Send(mail);
            }
            return Task.FromResult(0);
        }
    }

    public class ApplicationUserManager : UserManager<ApplicationUser>
    {
        public ApplicationUserManager(UserStore<ApplicationUser> store)
            : base(store)
        {
        }

        public static ApplicationUserManager Create(IdentityFactoryOptions<ApplicationUserManager> options, IOwinContext context)
        {
            var manager = new ApplicationUserManager(new UserStore<ApplicationUser>(context.Get<ApplicationDbContext>()));
            manager.EmailService = new EmailService();
            return manager;
        }
    }

    public class ApplicationSignInManager : SignInManager<ApplicationUser, string>
    {
        public ApplicationSignInManager(ApplicationUserManager userManager, IAuthenticationManager authenticationManager)
            : base(userManager, authenticationManager)
        {
        }

        public override Task<ClaimsIdentity> CreateUserIdentityAsync(ApplicationUser user)
        {
            // The cast holds because the constructor only takes an ApplicationUserManager; putting
            // another manager in UserManager later would make it throw.
            return user.GenerateUserIdentityAsync((ApplicationUserManager)UserManager);
        }

        public static ApplicationSignInManager Create(IdentityFactoryOptions<ApplicationSignInManager> options, IOwinContext context)
        {
            return new ApplicationSignInManager(context.GetUserManager<ApplicationUserManager>(), context.Authentication);
        }
    }

    public static class IdentityHelper
    {
        public const string CodeKey = "code";
        public const string UserIdKey = "userId";

        public static string GetCodeFromRequest(HttpRequest request)
        {
            return request.QueryString[CodeKey];
        }

        public static string GetUserIdFromRequest(HttpRequest request)
        {
            return request.QueryString[UserIdKey];
        }

        /// <summary>
        /// The absolute Account/Confirm link for a registration, with the code and user id under the
        /// names that GetCodeFromRequest and GetUserIdFromRequest read.
        /// </summary>
        public static string GetUserConfirmationRedirectUrl(string code, string userId, HttpRequest request)
        {
            // The code may hold '+', '/' and '='; unencoded, a '+' would be read back from the
            // query string as a space.
            var path = "/Account/Confirm?" + CodeKey + "=" + HttpUtility.UrlEncode(code) + "&" + UserIdKey + "=" + HttpUtility.UrlEncode(userId);
            return new Uri(request.Url, path).AbsoluteUri;
        }

        /// <summary>
        /// Only a path on this site is followed ("/x", not "//host" or "/\host"); anything else goes home.
        /// </summary>
        public static void RedirectToReturnUrl(string returnUrl, HttpResponse response)
        {
            bool local = !String.IsNullOrEmpty(returnUrl) && returnUrl[0] == '/'
                && (returnUrl.Length == 1 || (returnUrl[1] != '/' && returnUrl[1] != '\\'));
            // Response.Redirect ends the response here, so nothing after the call runs; "~/" is
            // the application root.
            response.Redirect(local ? returnUrl : "~/");
        }
    }
}
