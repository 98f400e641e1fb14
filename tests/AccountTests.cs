using System;
using System.IO;
using System.Linq;
using System.Net;
using Microsoft.AspNet.Identity.EntityFramework;
using GALRINEX.Models;
using Xunit;

// The tests share the site, its users file and the stand-ins' data: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GALRINEX.Tests
{
    public class AccountTests
    {
        private const string Clave = "Clave#123";

        static AccountTests()
        {
            // ApplicationDbContext here reads and writes the running site's own users file.
            AppDomain.CurrentDomain.SetData("DataDirectory", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "src", "App_Data"));
        }

        /// <summary>Registers a new user through Account/Register and returns its e-mail.</summary>
        public static string Register(Browser browser)
        {
            // A fresh address each run, since the users file outlives the tests and Create refuses
            // a name already in use.
            var email = "u" + Guid.NewGuid().ToString("N").Substring(0, 10) + "@correo.example";
            browser.Get("Account/Register");
            browser.Post("Registrarse", "Email", email, "Password", Clave, "ConfirmPassword", Clave);
            return email;
        }

        /// <summary>
        /// Single throws when no user, or more than one, has this name.
        /// </summary>
        private static ApplicationUser User(ApplicationDbContext db, string email) => db.Users.Single(u => u.UserName == email);

        [Fact]
        public void RegisterSignsInThenLoginReturnsToReturnUrl()
        {
            var browser = new Browser();
            var email = Register(browser);
            // Register signs the user in and, with no ReturnUrl, lands on the home page.
            Assert.Equal("/", browser.Url.AbsolutePath);
            Assert.Contains("Hola, " + email, browser.Html);

            var other = new Browser();
            // %2FSomos arrives as "/Somos", a local path, so login follows it.
            other.Get("Account/Login?ReturnUrl=%2FSomos");
            other.Post("Iniciar sesión", "Email", email, "Password", Clave);
            Assert.Equal("/Somos", other.Url.AbsolutePath);
            Assert.Contains("Hola, " + email, other.Html);
        }

        [Fact]
        public void LoginFailsForWrongPasswordAndLockedOutUser()
        {
            var email = Register(new Browser());
            var browser = new Browser();
            browser.Get("Account/Login");
            browser.Post("Iniciar sesión", "Email", email, "Password", "otra");
            Assert.Contains("Intento de inicio de sesión no válido", browser.Html);
            Assert.DoesNotContain("Hola,", browser.Html);

            var db = new ApplicationDbContext();
            // Set in the users file itself: the lockout end an hour ahead, not the password, sends
            // the next login to Lockout.
            User(db, email).LockoutEndDateUtc = DateTime.UtcNow.AddHours(1);
            db.SaveChanges();
            browser.Post("Iniciar sesión", "Email", email, "Password", Clave);
            Assert.Equal("/Account/Lockout", browser.Url.AbsolutePath);
            Assert.DoesNotContain("Hola,", browser.Html);
        }

        [Fact]
        public void LogOutSignsOut()
        {
            var browser = new Browser();
            Register(browser);
            browser.Post("Cerrar sesión");
            Assert.DoesNotContain("Hola,", browser.Html);
            Assert.DoesNotContain("Hola,", browser.Get("Somos"));
        }

        [Fact]
        public void ForgotPasswordRefusesUnknownUser()
        {
            var browser = new Browser();
            browser.Get("Account/ForgotPassword");
            browser.Post("Enviar", "Email", "nadie@correo.example");
            Assert.Contains("El usuario no existe o no se ha confirmado.", browser.Html);
            Assert.DoesNotContain("Revise su correo", browser.Html);
        }

        [Fact]
        public void ConfirmWithBadCodeShowsErrorPanel()
        {
            var email = Register(new Browser());
            var browser = new Browser();
            browser.Get("Account/Confirm?code=malo&userId=" + User(new ApplicationDbContext(), email).Id);
            Assert.Contains("Se ha producido un error.", browser.Html);
            Assert.DoesNotContain("Gracias por confirmar", browser.Html);
        }

        [Fact]
        public void PhoneNumberIsSavedOnlyWithItsCode()
        {
            var browser = new Browser();
            var email = Register(browser);
            browser.Get("Account/AddPhoneNumber");
            browser.Post("Enviar código", "PhoneNumber", "+50255501234");
            Assert.Equal("/Account/VerifyPhoneNumber", browser.Url.AbsolutePath);

            // The expected code is derived over the same users file; it depends on the user's
            // security stamp, which a successful change renews, so the right code is tried last.
            var manager = new ApplicationUserManager(new UserStore<ApplicationUser>(new ApplicationDbContext()));
            var code = manager.GenerateChangePhoneNumberToken(manager.FindByName(email).Id, "+50255501234");
            // Any code other than the real one; a wrong code must leave the number unsaved and the
            // real code still usable.
            browser.Post("Enviar", "Code", code == "000000" ? "000001" : "000000");
            Assert.Contains("No se pudo comprobar el código.", browser.Html);
            Assert.Null(User(new ApplicationDbContext(), email).PhoneNumber);

            browser.Post("Enviar", "Code", code);
            Assert.Contains("Su número de teléfono se guardó.", browser.Html);
            Assert.Equal("+50255501234", User(new ApplicationDbContext(), email).PhoneNumber);
        }

        [Fact]
        public void PostbackWithAnotherVisitorsViewStateIsRefused()
        {
            var first = new Browser();
            first.Get("Account/Login");
            var second = new Browser();
            second.Get("Account/Login");
            // The second visitor posts with the first visitor's page state, which the site must
            // refuse.
            second.PostState(first.Html, "Iniciar sesión", "Email", "nadie@correo.example", "Password", Clave);
            Assert.Equal(HttpStatusCode.InternalServerError, second.Status);
            Assert.Contains("Error de validaci&#243;n del token Anti-XSRF.", second.Html);
        }
    }
}
