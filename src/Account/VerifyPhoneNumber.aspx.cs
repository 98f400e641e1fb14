using System;
using System.Web;
using System.Web.UI;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.Owin;
using GALRINEX.Models;

namespace GALRINEX.Account
{
    public partial class VerifyPhoneNumber : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The number comes from AddPhoneNumber's redirect; the code is checked against it.
            if (!IsPostBack)
            {
                PhoneNumber.Value = Request.QueryString["PhoneNumber"];
            }
        }

        protected void Code_Click(object sender, EventArgs e)
        {
            var manager = Context.GetOwinContext().GetUserManager<ApplicationUserManager>();
            // The code verifies only against the number it was sent for, so a number changed in
            // the page afterwards fails. A wrong code leaves the saved number as it was.
            var result = manager.ChangePhoneNumber(User.Identity.GetUserId(), PhoneNumber.Value, Code.Text);
            Mensaje.Text = result.Succeeded ? "Su número de teléfono se guardó." : "No se pudo comprobar el código.";
        }
    }
}
