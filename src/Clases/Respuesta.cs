/*
 * Result envelope returned by the data classes. Codigo is 0 on success and -1 on error; two texts
 * carry error messages. Valor holds a DataTable on success, null on a procedure or query error,
 * and false when the connection could not be opened.
 */
using System.Web;

namespace GALRINEX.Clases
{
    public class Respuesta
    {
        public int Codigo { get; set; }
        public string ErrorMsg1 { get; set; }
        public string ErrorMsg2 { get; set; }
        public object Valor { get; set; }
    }
}
