/*
 * Sends a public-information request by email. When the name, email and request text are all
 * non-blank, the fields are HTML-encoded into an HTML message. It is sent over SMTP on port 587
 * with TLS, using a password read from the mailSettings configuration section. The user then sees
 * a confirmation modal and the form is cleared. Any failure, blank fields included, is shown in
 * the same modal.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Net;
using System.Net.Configuration;
using System.Configuration;
using GALRINEX.Clases;

namespace GALRINEX
{
    public partial class UIP : System.Web.UI.Page
    {
      
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void lbEnviarSolicitud_Click(object sender, EventArgs e)
        {
            try
            {
                // The telephone is optional; only the name, email and request text must be
                // non-blank after trimming.
                if (txtNombresolicitud.Text.Trim() != "" &&  txtCorreo.Text.Trim() != "" && txtBodyEmail.Text.Trim() != "")
                {
                    // The using blocks dispose the message and the client even when Send throws.
                    using (MailMessage mail = new MailMessage())
                    {
                        mail.From = new MailAddress("buzon.solicitudes@correo.example", "Solicitud de Información Pública");
                        mail.To.Add(new MailAddress("buzon.solicitudes@correo.example", "Solicitud de Información Pública"));
                        mail.CC.Add(new MailAddress("info.publica@entidad.example", "Solicitud de Información Pública"));
                        mail.CC.Add(new MailAddress("encargado@entidad.example", "Solicitud de Información Pública"));
                        mail.IsBodyHtml = true;
                        mail.Subject = "SOLICITUD DE INFORMACIÓN";
                        // Each value is HTML-encoded because IsBodyHtml is true, so typed "<b>"
                        // appears as text. The name and email are uppercased first.
                        string body = "<strong>Solicitante: </strong>   " + HttpUtility.HtmlEncode(txtNombresolicitud.Text.ToUpper()) + " <br>";
                        body += "<strong>Correo: </strong>   " + HttpUtility.HtmlEncode(txtCorreo.Text.ToUpper()) + " <br>";
                        body += "<strong>Teléfono: </strong>   " + HttpUtility.HtmlEncode(txtTelefono.Text.Trim()) + " <br>";
                        body += "<strong>Solicitud: </strong>   " + HttpUtility.HtmlEncode(txtBodyEmail.Text) + " <br>";
                        mail.Body = body;
                        mail.Priority = MailPriority.Normal;
                        // The parameterless SmtpClient takes its host from configuration; the
                        // port, credentials and TLS settings set below override configured values.
                        using (SmtpClient smtp = new SmtpClient())
                        {
                            smtp.Port = 587;
                            smtp.UseDefaultCredentials = false;
                            // The cast assumes the system.net/mailSettings/smtp section exists; if
                            // it is missing, the access throws and the catch shows the error.
                            smtp.Credentials = new NetworkCredential("buzon.solicitudes@correo.example", ((SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp")).Network.Password);
                            smtp.EnableSsl = true;

                            smtp.Send(mail);
                        }
                        
                    }
                    // Reached only after Send returns without throwing.
                    MostarMensaje("solicitud de Información Pública", "Para procesar su solicitud <br>le llegará un correo de confirmación, <br>en caso contrario comuniquese al teléfono 55500100 ext. 104");
                    // Fields are cleared only on success, so the typed text stays after a failure
                    // and can be resent.
                    LimpiarCampos();
                }
                else
                {
                    // Blank fields are raised as an exception so they reuse the catch's display
                    // path.
                    throw new Exception("No puede dejar campos en blanco, favor de ingresar la información solicitada");
                }
            }
             catch(Exception ex)
            {
                // Every error, including SMTP failures, shows only the exception message.
                MostarMensaje("ERROR", ex.Message);
            }
         }

        protected void LimpiarCampos()
        {
            txtNombresolicitud.Text = "";
            txtCorreo.Text = "";
            txtTelefono.Text = "";
            txtBodyEmail.Text = "";
        }

        protected void lbBorrarSolicitud_Click(object sender, EventArgs e)
        {
            LimpiarCampos();
        }

        protected void MostarMensaje(string Titulo, string Mensaje)
        {
            string script;
            lblTituloModal.Text = Titulo;
            lblContenidoModal.Text = Mensaje;
            script = "MostrarModalMensaje();";
            // The "Modal" key means only the first startup script registered under it in a request
            // is emitted.
            ClientScript.RegisterStartupScript(this.GetType(), "Modal", script, true);
        }

        protected void CerrarModalMensaje(object sender, EventArgs e)
        {
            // Registered under the same "Modal" key as MostarMensaje, so in one request only the
            // first of the two runs.
            ClientScript.RegisterStartupScript(this.GetType(), "Modal", "OcultarModalMensaje();", true);
        }
    }
}
