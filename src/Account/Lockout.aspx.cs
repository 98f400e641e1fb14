/*
 * Code-behind for the account lockout page; it adds no server-side behaviour.
 */
using System;
using System.Web;
using System.Web.UI;

namespace GALRINEX.Account
{
    public partial class Lockout : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
