// Stand-in for ASP.NET Identity 2 (Microsoft.AspNet.Identity, .EntityFramework and .Owin), which the
// package registry here does not serve. It holds only the members GALRINEX calls and does their work:
// salted PBKDF2 password hashes, users kept in an XML file under App_Data, and e-mail confirmation and
// phone-change tokens keyed by each user's security stamp.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Microsoft.AspNet.Identity.EntityFramework;
using Microsoft.Owin.Security;

namespace Microsoft.AspNet.Identity
{
    public static class DefaultAuthenticationTypes
    {
        public const string ApplicationCookie = "ApplicationCookie";
    }

    public class IdentityMessage
    {
        public string Destination { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
    }

    public interface IIdentityMessageService
    {
        Task SendAsync(IdentityMessage message);
    }

    public static class IdentityMessageServiceExtensions
    {
        public static void Send(this IIdentityMessageService service, IdentityMessage message)
        {
            service.SendAsync(message).Wait();
        }
    }

    public static class IdentityExtensions
    {
        public static string GetUserId(this IIdentity identity)
        {
            var claim = (identity as ClaimsIdentity)?.FindFirst(ClaimTypes.NameIdentifier);
            return claim?.Value;
        }
    }

    public class IdentityResult
    {
        public static readonly IdentityResult Success = new IdentityResult();

        public IdentityResult(params string[] errors)
        {
            Errors = errors;
        }

        public IEnumerable<string> Errors { get; private set; }

        /// <summary>
        /// A result made with no errors succeeds in this stub; in ASP.NET Identity only
        /// IdentityResult.Success succeeds and any constructed result is a failure.
        /// </summary>
        public bool Succeeded => !Errors.Any();
    }

    public class UserManager<TUser> where TUser : IdentityUser
    {
        private readonly UserStore<TUser> store;

        public UserManager(UserStore<TUser> store)
        {
            this.store = store;
        }

        public IIdentityMessageService EmailService { get; set; }
        public IIdentityMessageService SmsService { get; set; }

        public TUser FindById(string userId) => store.Context.Users.FirstOrDefault(u => u.Id == userId);

        public TUser FindByName(string userName) =>
            store.Context.Users.FirstOrDefault(u => string.Equals(u.UserName, userName, StringComparison.OrdinalIgnoreCase));

        public IdentityResult Create(TUser user, string password)
        {
            // This stub checks only for a taken name; ASP.NET Identity's UserManager also runs its
            // user and password validators before storing.
            if (FindByName(user.UserName) != null)
                return new IdentityResult("El nombre " + user.UserName + " ya está en uso.");
            var salt = new byte[16];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(salt);
            user.PasswordHash = Convert.ToBase64String(salt) + ":" + Pbkdf2(password, salt);
            user.SecurityStamp = Guid.NewGuid().ToString();
            store.Context.Users.Add(user);
            store.Context.SaveChanges();
            return IdentityResult.Success;
        }

        public bool CheckPassword(TUser user, string password)
        {
            var parts = user.PasswordHash.Split(':');
            return parts[1] == Pbkdf2(password, Convert.FromBase64String(parts[0]));
        }

        public bool IsEmailConfirmed(string userId) => FindById(userId).EmailConfirmed;

        /// <summary>
        /// No token provider is needed in this stub; ASP.NET Identity's UserManager throws
        /// NotSupportedException when UserTokenProvider is not set.
        /// </summary>
        public string GenerateEmailConfirmationToken(string userId) =>
            Convert.ToBase64String(Token(FindById(userId), "EmailConfirmation"));

        public IdentityResult ConfirmEmail(string userId, string token)
        {
            var user = FindById(userId);
            if (user == null || token != Convert.ToBase64String(Token(user, "EmailConfirmation")))
                return new IdentityResult("Token no válido.");
            user.EmailConfirmed = true;
            store.Context.SaveChanges();
            return IdentityResult.Success;
        }

        public string GenerateChangePhoneNumberToken(string userId, string phoneNumber) =>
            PhoneCode(FindById(userId), phoneNumber);

        public IdentityResult ChangePhoneNumber(string userId, string phoneNumber, string token)
        {
            var user = FindById(userId);
            if (user == null || token != PhoneCode(user, phoneNumber))
                return new IdentityResult("Código no válido.");
            user.PhoneNumber = phoneNumber;
            user.SecurityStamp = Guid.NewGuid().ToString();
            store.Context.SaveChanges();
            return IdentityResult.Success;
        }

        public void SendEmail(string userId, string subject, string body)
        {
            EmailService?.Send(new IdentityMessage { Destination = FindById(userId).Email, Subject = subject, Body = body });
        }

        public ClaimsIdentity CreateIdentity(TUser user, string authenticationType) =>
            new ClaimsIdentity(new[] { new Claim(ClaimTypes.NameIdentifier, user.Id), new Claim(ClaimTypes.Name, user.UserName) }, authenticationType);

        private static string Pbkdf2(string password, byte[] salt)
        {
            using (var kdf = new Rfc2898DeriveBytes(password, salt, 10000)) return Convert.ToBase64String(kdf.GetBytes(32));
        }

        // A token is an HMAC of its purpose and user under the user's security stamp.
        private static byte[] Token(TUser user, string purpose)
        {
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(user.SecurityStamp)))
                return hmac.ComputeHash(Encoding.UTF8.GetBytes(purpose + ":" + user.Id));
        }

        private static string PhoneCode(TUser user, string phoneNumber) =>
            (BitConverter.ToUInt32(Token(user, "PhoneNumber:" + phoneNumber), 0) % 1000000).ToString("D6");
    }
}

namespace Microsoft.AspNet.Identity.EntityFramework
{
    public class IdentityUser
    {
        public string Id { get; set; } = Guid.NewGuid().ToString();
        public string UserName { get; set; }
        public string Email { get; set; }
        public bool EmailConfirmed { get; set; }
        public string PasswordHash { get; set; }
        public string SecurityStamp { get; set; }
        public string PhoneNumber { get; set; }
        public DateTime? LockoutEndDateUtc { get; set; }
    }

    /// <summary>
    /// The users, read from App_Data/NAME.xml when the context is made and written back whole by SaveChanges.
    /// </summary>
    public class IdentityDbContext<TUser> where TUser : IdentityUser
    {
        private static readonly object FileLock = new object();
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(List<TUser>));
        private readonly string path;

        public IdentityDbContext(string nameOrConnectionString, bool throwIfV1Schema)
        {
            path = Path.Combine((string)AppDomain.CurrentDomain.GetData("DataDirectory"), nameOrConnectionString + ".xml");
            lock (FileLock)
                Users = File.Exists(path) ? (List<TUser>)Serializer.Deserialize(new StringReader(File.ReadAllText(path))) : new List<TUser>();
        }

        public List<TUser> Users { get; private set; }

        public void SaveChanges()
        {
            var text = new StringWriter();
            Serializer.Serialize(text, Users);
            lock (FileLock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, text.ToString());
            }
        }
    }

    public class UserStore<TUser> where TUser : IdentityUser
    {
        public UserStore(IdentityDbContext<TUser> context)
        {
            Context = context;
        }

        public IdentityDbContext<TUser> Context { get; private set; }
    }
}

namespace Microsoft.AspNet.Identity.Owin
{
    public enum SignInStatus
    {
        Success,
        LockedOut,
        RequiresVerification,
        Failure
    }

    public class IdentityFactoryOptions<T>
    {
    }

    public class SignInManager<TUser, TKey> where TUser : IdentityUser
    {
        public SignInManager(UserManager<TUser> userManager, IAuthenticationManager authenticationManager)
        {
            UserManager = userManager;
            AuthenticationManager = authenticationManager;
        }

        public UserManager<TUser> UserManager { get; set; }
        public IAuthenticationManager AuthenticationManager { get; set; }

        public virtual Task<ClaimsIdentity> CreateUserIdentityAsync(TUser user) =>
            Task.FromResult(UserManager.CreateIdentity(user, DefaultAuthenticationTypes.ApplicationCookie));

        public void SignIn(TUser user, bool isPersistent, bool rememberBrowser)
        {
            AuthenticationManager.SignIn(new AuthenticationProperties { IsPersistent = isPersistent }, CreateUserIdentityAsync(user).Result);
        }

        /// <summary>
        /// Unknown user or wrong password is Failure; a lockout end still ahead is LockedOut.
        /// </summary>
        public SignInStatus PasswordSignIn(string userName, string password, bool isPersistent, bool shouldLockout)
        {
            var user = UserManager.FindByName(userName);
            if (user == null) return SignInStatus.Failure;
            if (user.LockoutEndDateUtc > DateTime.UtcNow) return SignInStatus.LockedOut;
            // shouldLockout is ignored: a wrong password never counts toward a lockout here,
            // unlike SignInManager, which records failures when it is true.
            if (!UserManager.CheckPassword(user, password)) return SignInStatus.Failure;
            SignIn(user, isPersistent, false);
            return SignInStatus.Success;
        }
    }

    public static class OwinContextExtensions
    {
        public static T Get<T>(this Microsoft.Owin.IOwinContext context) => context.Get<T>(typeof(T).AssemblyQualifiedName);

        public static TManager GetUserManager<TManager>(this Microsoft.Owin.IOwinContext context) => context.Get<TManager>();
    }
}
