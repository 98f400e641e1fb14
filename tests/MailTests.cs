/*
 * Drives the public request page and the account pages through Browser, then reads the message
 * files written to the mail directory, taking the last file in name order as the message under
 * test. Field returns an input's or textarea's opening tag plus any textarea text, so tests can
 * check whether a value is still shown after a postback.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace GALRINEX.Tests
{
    public class MailTests
    {
        // Where the SMTP stand-in that run.sh starts writes each message, decoded.
        private static readonly string Mail = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".run", "smtp", "mail");

        /// <summary>
        /// Name order is the only ordering applied, so Last() picks the highest file name.
        /// </summary>
        private static string[] Messages() => Directory.GetFiles(Mail).OrderBy(f => f).ToArray();

        /// <summary>
        /// The pattern needs the control's attribute to end in "$" plus the id, so "txtCorreo"
        /// cannot match another control that only contains that text.
        /// </summary>
        private static string Field(Browser browser, string id) =>
            Regex.Match(browser.Html, "<(input|textarea)[^>]*\\$" + id + "\"[^>]*>[^<]*").Value;

        [Fact]
        public void UipMailsTheRequestThenClearsTheForm()
        {
            var browser = new Browser();
            browser.Get("UIP");
            // The typed values carry quotes, ampersands, an accented letter and angle brackets, so
            // the assertions below can check how each one is encoded in the mail.
            browser.Post("Enviar", "txtNombresolicitud", "Ana \"la\" & López", "txtCorreo", "ana&co@correo.example",
                "txtTelefono", "55501234", "txtBodyEmail", "Copia del acta <1> & anexos");
            Assert.Contains("Para procesar su solicitud", browser.Html);

            var mail = File.ReadAllText(Messages().Last());
            Assert.Contains("From: Solicitud de Información Pública <buzon.solicitudes@correo.example>\n", mail);
            Assert.Contains("To: Solicitud de Información Pública <buzon.solicitudes@correo.example>\n", mail);
            Assert.Contains("Cc: Solicitud de Información Pública <info.publica@entidad.example>, Solicitud de Información Pública <encargado@entidad.example>\n", mail);
            Assert.Contains("Subject: SOLICITUD DE INFORMACIÓN\n", mail);
            // Name and address arrive upper-cased and HTML-encoded, the Ó as the numeric entity
            // &#211;, while the request text keeps its case.
            Assert.Contains("<strong>Solicitante: </strong>   ANA &quot;LA&quot; &amp; L&#211;PEZ <br>", mail);
            Assert.Contains("<strong>Correo: </strong>   ANA&amp;CO@CORREO.EXAMPLE <br>", mail);
            Assert.Contains("<strong>Teléfono: </strong>   55501234 <br>", mail);
            Assert.Contains("<strong>Solicitud: </strong>   Copia del acta &lt;1&gt; &amp; anexos <br>", mail);

            foreach (var id in new[] { "txtNombresolicitud", "txtCorreo", "txtTelefono" })
                Assert.DoesNotContain("value=", Field(browser, id));
            // A cleared textarea has no text after its opening tag, so the trimmed match ends with
            // ">".
            Assert.EndsWith(">", Field(browser, "txtBodyEmail").TrimEnd());
        }

        [Fact]
        public void UipRefusesABlankFieldAndBorrarClears()
        {
            var before = Messages().Length;
            var browser = new Browser();
            browser.Get("UIP");
            // An address of only spaces is treated as blank, and the telephone is left as the page
            // had it.
            browser.Post("Enviar", "txtNombresolicitud", "Ana", "txtCorreo", "  ", "txtBodyEmail", "Copia del acta");
            Assert.Contains("No puede dejar campos en blanco", browser.Html);
            // A refused request writes no message file, so the count is unchanged.
            Assert.Equal(before, Messages().Length);
            Assert.Contains("value=\"Ana\"", Field(browser, "txtNombresolicitud"));

            // Borrar is posted with filled-in values, so the check below shows it clears them
            // rather than just keeping the blanks.
            browser.Post("Borrar", "txtNombresolicitud", "Ana", "txtCorreo", "ana@correo.example", "txtBodyEmail", "Copia del acta");
            Assert.DoesNotContain("value=", Field(browser, "txtNombresolicitud"));
            Assert.DoesNotContain("value=", Field(browser, "txtCorreo"));
            Assert.DoesNotContain("Copia del acta", browser.Html);
            Assert.Equal(before, Messages().Length);
        }

        [Fact]
        public void RegistrationMailLinkConfirmsTheAccount()
        {
            var email = AccountTests.Register(new Browser());
            // The To header holds the bare address, so the message is found by that exact line.
            var mail = Messages().Select(File.ReadAllText).Last(m => m.Contains("To: " + email + "\n"));
            // The link is decoded because its query separators appear as &amp; inside the href.
            var link = WebUtility.HtmlDecode(Regex.Match(mail, "href=\"([^\"]+)\"").Groups[1].Value);

            // A fresh Browser has no cookies from registration, so confirmation rests only on the
            // mailed link.
            var browser = new Browser();
            browser.Get("Account/ForgotPassword");
            browser.Post("Enviar", "Email", email);
            Assert.Contains("El usuario no existe o no se ha confirmado.", browser.Html);

            browser.Get(link);
            Assert.Contains("Gracias por confirmar su cuenta", browser.Html);
            browser.Get("Account/ForgotPassword");
            browser.Post("Enviar", "Email", email);
            Assert.Contains("Revise su correo electrónico para restablecer la contraseña.", browser.Html);
        }
    }
}
