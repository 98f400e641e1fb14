/*
 * Checks the workshop list and pre-registration pages against the tab-separated tables in the data
 * directory. Some tests rewrite talleres.tsv and restore it in a finally block, so the file is
 * back before later tests read it. Choose opens the list and clicks the Preinscribirse button on
 * the row for the given ID; later posts reuse that page's hidden fields. The last test calls
 * clsEmpleado directly instead of going through the site.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using GALRINEX.Clases;
using Xunit;

namespace GALRINEX.Tests
{
    public class TalleresTests
    {
        // The SQL Server stand-in's tables and store, as run.sh lays them out.
        private static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".run", "sqlserver");
        private static readonly string Talleres = Path.Combine(Data, "talleres.tsv");
        private static readonly string Preinscripciones = Path.Combine(Data, "preinscripciones.tsv");

        /// <summary>
        /// A missing pre-registration file counts as no stored rows.
        /// </summary>
        private static string[] Stored() => File.Exists(Preinscripciones) ? File.ReadAllLines(Preinscripciones) : new string[0];

        /// <summary>Opens /Talleres and chooses the workshop with that ID.</summary>
        private static Browser Choose(int id)
        {
            var browser = new Browser();
            browser.Get("Talleres");
            // Singleline lets .*? run from the ID cell across lines to the first Preinscribirse
            // button after it, and that button's name is what Post clicks.
            var row = Regex.Match(browser.Html, ">" + id + "</span>.*?name=\"([^\"]+)\" value=\"Preinscribirse\"", RegexOptions.Singleline);
            browser.Post(row.Groups[1].Value);
            return browser;
        }

        [Fact]
        public void ListsWorkshopsOrSaysThereAreNone()
        {
            var html = new Browser().Get("Talleres");
            // The first line is the header; the third column of every other row must appear in the
            // page.
            foreach (var line in File.ReadAllLines(Talleres).Skip(1))
                Assert.Contains(line.Split('\t')[2], html);
            Assert.DoesNotContain("No hay talleres", html);

            var table = File.ReadAllText(Talleres);
            try
            {
                // Only the header is kept, leaving a table with no workshops.
                File.WriteAllText(Talleres, table.Split('\n')[0] + "\n");
                Assert.Contains("No hay talleres informativos disponibles", new Browser().Get("Talleres"));
            }
            finally
            {
                // Restored even when an assertion fails, because the other tests read the same
                // table.
                File.WriteAllText(Talleres, table);
            }
        }

        [Fact]
        public void ChoosingAWorkshopShowsItsDatePlaceAndTime()
        {
            var browser = Choose(1);
            Assert.Contains("Taller informativo de fecha 15/01/2027 a realizarse en Salón de usos múltiples, edificio central a las 09:30 horas.", browser.Html);
            Assert.Contains("MostrarModalPreinscripcion();", browser.Html);
        }

        [Fact]
        public void PreRegistrationIsStoredAndReserved()
        {
            var browser = Choose(2);
            // Blank father and e-mail fields plus a lower-case mother's name become, in the stored
            // row, workshop 2, an empty father, MARÍA GÓMEZ, the phone, an empty e-mail and
            // quantity 2.
            browser.Post("Enviar preinscripción", "txtNombrePadre", "  ", "txtNombreMadre", "maría gómez", "txtTelefono", "55501234", "txtCorreo", " ", "ddlCantidad", "2");
            Assert.Contains("Reservado", browser.Html);
            Assert.Equal("2\t\tMARÍA GÓMEZ\t55501234\t\t2", Stored().Last());
        }

        [Fact]
        public void PreRegistrationNeedsAParentNameAndAQuantity()
        {
            var before = Stored().Length;
            var browser = Choose(1);
            // Names of only spaces or empty count as blank, which gives the first message; the
            // quantity check is reached only once a name is given.
            browser.Post("Enviar preinscripción", "txtNombrePadre", "   ", "txtNombreMadre", "", "ddlCantidad", "2");
            Assert.Contains("No puede dejar en blanco los campos", browser.Html);
            browser.Post("Enviar preinscripción", "txtNombrePadre", "Juan", "ddlCantidad", "0");
            Assert.Contains("Por favor selecciones la cantidad de personas a asistir", browser.Html);
            // Neither refused post adds a row.
            Assert.Equal(before, Stored().Length);
        }

        [Fact]
        public void UnknownWorkshopOrShortHourGivesOnlyTheError()
        {
            var table = File.ReadAllText(Talleres);
            Browser browser;
            try
            {
                // Row 99 has a one-digit hour; the original table is written back before any
                // assertion runs.
                File.AppendAllText(Talleres, "99\t01/03/2027\tSala temporal\t8:00\n");
                browser = Choose(99);
            }
            finally
            {
                File.WriteAllText(Talleres, table);
            }
            Assert.Contains("Error en Preinscripción", browser.Html);
            Assert.DoesNotContain("btnPre_Click", browser.Html);
            // By now row 99 is gone, so the post reports that the workshop does not exist and
            // nothing is reserved.
            browser.Post("Enviar preinscripción", "txtNombrePadre", "Juan", "ddlCantidad", "1");
            Assert.Contains("Al intentar almacenar Preinscripción <br>Error: El taller no existe", browser.Html);
            Assert.DoesNotContain("lbPreinscripcion_Click", browser.Html);
            Assert.DoesNotContain("Reservado", browser.Html);
        }

        [Fact]
        public void ConsultaEmpleadoFindsKnownIdOnly()
        {
            var known = new clsEmpleado().ConsultaEmpleado(101);
            // Codigo 0 marks success, and both error messages are shown if it is not.
            Assert.True(known.Codigo == 0, known.ErrorMsg1 + known.ErrorMsg2);
            Assert.Equal("ANA LÓPEZ", ((DataTable)known.Valor).Rows[0]["NOMBRE"]);

            var unknown = new clsEmpleado().ConsultaEmpleado(999);
            // An unknown ID gives Codigo -1 and its own message instead of an empty table.
            Assert.Equal(-1, unknown.Codigo);
            Assert.Equal("El empleado no existe", unknown.ErrorMsg1);
        }
    }
}
